/*
 * On Windows, emits one administrator record for the account running the process, holding a single
 * Full Administrator right over the "All" scope; on other platforms it returns NotSupported and
 * writes nothing. The role id comes from a nested Get-AdminRole call. AdminAddress is never read.
 * Any exception is traced and turned into an ExceptionThrown record, and entry and exit are always
 * traced.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Obrotro.DelegatedAdmin.DataModel;
using Obrotro.Sdk.Proxy.Base;
using Obrotro.Sdk.Proxy.Cmdlets.Base;

namespace Obrotro.Sdk.Proxy.Cmdlets
{
	/// <summary>
    /// <para type="synopsis">Gets the administrators that match a specified identity name.</para>
    /// </summary>
	public abstract class GetXDAdminAdministratorCmdlet : BaseCmdlet
	{
	    /// <para type="synopsis">This parameter is not used.</para>
	    [Parameter(Mandatory = false)]
		public String AdminAddress { get; set; }

		protected override ReturnRecord ProcessRecordInternal( )
		{
            LocalTrace.Instance.TraceEntryExit("Get-AdminAdministrator: Enter");
		    try
		        {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // Runs synchronously inside the caller's default runspace, so Get-AdminRole
                    // must be resolvable there; an empty result is handled below.
                    var adminRole =
                        Runspace.DefaultRunspace.CreateNestedPipeline("Get-AdminRole -Name 'Full Administrator'", false).Invoke();

                    // RoleId is the first role's Id when it is a Guid; with no role found, or a
                    // non-Guid Id, a new random Guid is used, so it changes on every call.
                    var right =
                    new Right
                    {
                        RoleId = (adminRole.Count > 0 ? adminRole[0].Members["Id"].Value as Guid? : null) ?? Guid.NewGuid(),
                        RoleName = "Full Administrator",
                        ScopeId = Guid.Empty,
                        ScopeName = "All"
                    };

                    // Name and Sid both describe the process identity. MetadataMap is empty rather
                    // than null.
                    var administrator =
                        new Administrator
                        {
                            Enabled = true,
                            MetadataMap = new System.Collections.Generic.Dictionary<string, string> { },
                            Name = WindowsIdentity.GetCurrent().Name,
                            Rights = new[] { right },
                            Sid = WindowsIdentity.GetCurrent().User
                        };

                    // enumerateCollection is true, so the caller receives one Administrator
                    // object, not a one-element array.
                    WriteObject(new[] { administrator }, true);

                    return (ReturnRecord.CreateRecord(AuthStatus.Success));

                }
                else
                {
                    return (ReturnRecord.CreateRecord(AuthStatus.NotSupported));
                }

		        }
		    catch (Exception exc)
		        {
                LocalTrace.Instance.TraceErr(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Get-AdminAdministrator: Exception: {0}", exc.InnerException != null ? exc.InnerException.Message : exc.Message));
                return (ReturnRecord.CreateRecord(exc, AuthStatus.ExceptionThrown, ErrorCategory.NotSpecified));
		        }
		    finally
		        {
                LocalTrace.Instance.TraceEntryExit("Get-AdminAdministrator: Exit");
                }
		}
	}
}
