/*
 * Base for cmdlets that apply a rule to a security group named by a hypervisor path. Process
 * resolves LiteralPath and finds the connection and, for hosting-unit paths, the hosting unit
 * through HostingUnitServiceSdkHelper. It then fetches the item at the path and requires it to be
 * a security group. A HypervisorSecurityGroupRule is built from the parameters and passed, with
 * the connection and the group's Id, to PerformWork. The class passes itself to the helpers as
 * their IVerboseWriter, so their messages go through VerboseWriter.
 */
namespace Obrotro.Host.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Management.Automation;

    public abstract class SecurityGroupRuleCmdletBase : LoggingCmdletBase, IVerboseWriter
    {
        protected SecurityGroupRuleCmdletBase()
        {
        }

        /// <summary>
        /// groupId is the Id of the security-group object found at LiteralPath.
        /// </summary>
        protected abstract ReturnRecord PerformWork(HypervisorConnection connection, string groupId, HypervisorSecurityGroupRule rule);
        protected override ReturnRecord Process()
        {
            this.VerboseWriter("SecurityGroupRuleCmdlet.Process: entry. LiteralPath={0}", new object[] { this.LiteralPath });
            string driveRoot = "XDHyp:\\";
            if (base.SessionState != null)
            {
                driveRoot = base.CurrentProviderLocation("Obrotro.Hypervisor").Drive.Root;
                PSDriveInfo drive = null;
                this.LiteralPath = base.SessionState.Path.GetUnresolvedProviderPathFromPSPath(this.LiteralPath, out ProviderInfo _, out drive);
                this.VerboseWriter("SecurityGroupRuleCmdlet.Process: DriveRoot={0}, resolved LiteralPath={1}", new object[] { driveRoot, this.LiteralPath });
            }
            ReturnRecord returnRecord;
            HostingUnitServiceSdkHelper.GetHypervisorConnectionResult result;
            // On failure, the helper's returnRecord is logged and returned unchanged.
            if (HostingUnitServiceSdkHelper.TryGetHypervisorConnectionFromPath(base.Proxy, this, driveRoot, this.LiteralPath, out result, out returnRecord))
            {
                HypervisorObject hypervisorObject;
                // Items under a hosting unit are looked up through the unit, and all others
                // through the connection.
                if (result.ContainerType == HostingUnitServiceSdkHelper.PathContainerType.HostingUnits)
                {
                    HostingUnitServiceSdkHelper.TryGetHostingUnitItem(base.Proxy, this, result.HostingUnit, driveRoot, this.LiteralPath, out hypervisorObject, out returnRecord);
                }
                else
                {
                    HostingUnitServiceSdkHelper.TryGetHypervisorItem(base.Proxy, this, result.HypervisorConnection, driveRoot, this.LiteralPath, out hypervisorObject, out returnRecord);
                }
                // The helpers' boolean results are not used; success is read from returnRecord
                // alone.
                if (returnRecord.IsSuccess)
                {
                    if (hypervisorObject.ObjectType != NodeType.SecurityGroup)
                    {
                        this.VerboseWriter("TryGetHypervisorObject: Object is not a security group. Type={0}", new object[] { hypervisorObject.ObjectType });
                        return ReturnRecord.CreateRecord<HostStatus>(HostStatus.InputPathInvalid);
                    }
                    // GroupId and IPRange are mandatory in separate parameter sets, so one is
                    // normally unbound and becomes an empty array. FromPort and ToPort are 0 when
                    // omitted.
                    HypervisorSecurityGroupRule rule = new HypervisorSecurityGroupRule {
                        FromPort = this.FromPort,
                        ToPort = this.ToPort,
                        Protocol = this.Protocol,
                        GroupIds = (this.GroupId != null) ? this.GroupId.ToArray<string>() : Array.Empty<string>(),
                        IPRanges = (this.IPRange != null) ? this.IPRange.ToArray<string>() : Array.Empty<string>()
                    };
                    // Uses the connection from the path lookup even when the item was found
                    // through a hosting unit.
                    returnRecord = this.PerformWork(result.HypervisorConnection, hypervisorObject.Id, rule);
                }
                else
                {
                    this.VerboseWriter("SecurityGroupRuleCmdlet.Process: TryGetHypervisorObject failed with rc={0}", new object[] { returnRecord.ReturnValue });
                }
            }
            else
            {
                this.VerboseWriter("SecurityGroupRuleCmdlet.Process: TryGetHypervisorConnection failed with rc={0}", new object[] { returnRecord.ReturnValue });
            }
            this.VerboseWriter("SecurityGroupRuleCmdlet.Process: exit. rc={0}", new object[] { returnRecord.ReturnValue });
            return returnRecord;
        }

        /// <summary>
        /// message is a composite format string, formatted with the invariant culture, so literal
        /// braces in it must be doubled even when args is empty.
        /// </summary>
        public void VerboseWriter(string message, params object[] args)
        {
            base.WriteVerbose(string.Format(CultureInfo.InvariantCulture, message, args));
        }

        [Parameter(Position=0, Mandatory=true, ValueFromPipeline=true), PSObjectToLiteralPath, ValidateNotNull]
        public string LiteralPath { get; set; }

        [Parameter(Mandatory=true)]
        public string Protocol { get; set; }

        /// <summary>
        /// Declared as decimal and copied into the rule as it stands; no port range is checked
        /// here.
        /// </summary>
        [Parameter(Mandatory=false)]
        public decimal FromPort { get; set; }

        [Parameter(Mandatory=false)]
        public decimal ToPort { get; set; }

        /// <summary>
        /// Mandatory only in the ByGroupIds set; the ByCidrRanges set requires IPRange instead.
        /// </summary>
        [Parameter(Mandatory=true, ParameterSetName="ByGroupIds")]
        public string[] GroupId { get; set; }

        [Parameter(Mandatory=true, ParameterSetName="ByCidrRanges")]
        public string[] IPRange { get; set; }
    }
}
