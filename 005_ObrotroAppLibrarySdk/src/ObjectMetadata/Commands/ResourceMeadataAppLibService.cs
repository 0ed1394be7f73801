/*
 * Two PowerShell cmdlets that send metadata-removal requests, one for App-V applications and one
 * for App-V packages, built the same way. Each Process call first collects target uids, either
 * from the InputObject array or from the single uid parameter. It then builds a string dictionary
 * of metadata names, either converted from Map or made from the single Name parameter. Finally it
 * passes the uids, the name parameter, that dictionary and LoggingId to the matching method on the
 * base Proxy and returns that call's ReturnRecord.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Management.Automation;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Obrotro.Fma.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.AppLibrary.Sdk.Resources;
using System.Linq;

namespace Obrotro.AppLibrary.Sdk.ObjectMetadata.Commands
{
    #region RemoveAppLibAppVApplicationMetadata
    /// <summary>
    /// The three plain sets (ById, ByName, ByInputObject) require Name, and their Map twins require
    /// Map instead. ByMap requires only Map, so no target parameter is guaranteed; Process checks
    /// for that case.
    /// </summary>
    [CmdletAttribute(VerbsCommon.Remove, "AppLibAppVApplicationMetadata", DefaultParameterSetName="ById")]
    public class RemoveAppLibAppVApplicationMetadataCommand : LoggingCmdletBase
    {
        #region Parameter int AppVApplicationUid
        /// <summary>
        /// Gets or sets the value of the 'AppVApplicationUid' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ById", Position=1, Mandatory=true, ValueFromPipeline=true, ValueFromPipelineByPropertyName=true)]
        [ParameterAttribute(ParameterSetName="ByIdMap", Position=1, Mandatory=true, ValueFromPipeline=true, ValueFromPipelineByPropertyName=true)]
        public int AppVApplicationUid { get; set; }

        #endregion

        #region Parameter string AppVApplicationName
        /// <summary>
        /// Gets or sets the value of the 'AppVApplicationName' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ByName", Position=1, Mandatory=true, ValueFromPipeline=true, ValueFromPipelineByPropertyName=true)]
        [ParameterAttribute(ParameterSetName="ByNameMap", Position=1, Mandatory=true, ValueFromPipeline=true, ValueFromPipelineByPropertyName=true)]
        public string AppVApplicationName { get; set; }

        #endregion

        #region Parameter AppVApplication InputObject
        /// <summary>
        /// Gets or sets the value of the 'InputObject' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ByInputObject", Position=1, ValueFromPipeline=true, Mandatory=true)]
        [ParameterAttribute(ParameterSetName="ByInputObjectMap", Position=1, ValueFromPipeline=true, Mandatory=true)]
        public AppVApplication[] InputObject { get; set; }

        #endregion

        #region Parameter string Name
        /// <summary>
        /// Gets or sets the value of the 'Name' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ById", Mandatory=true)]
        [ParameterAttribute(ParameterSetName="ByName", Mandatory=true)]
        [ParameterAttribute(ParameterSetName="ByInputObject", Mandatory=true)]
        [Obrotro.Fma.Sdk.CommonCmdlets.ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"\'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        #endregion

        #region Parameter PSObject Map
        /// <summary>
        /// Gets or sets the value of the 'Map' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ByIdMap", Mandatory=true, ValueFromPipeline=true)]
        [ParameterAttribute(ParameterSetName="ByNameMap", Mandatory=true, ValueFromPipeline=true)]
        [ParameterAttribute(ParameterSetName="ByInputObjectMap", Mandatory=true, ValueFromPipeline=true)]
        [ParameterAttribute(ParameterSetName="ByMap", Mandatory=true, ValueFromPipeline=true)]
        public PSObject Map { get; set; }

        #endregion

        #region Process Record
        /// <summary>
        /// The Process Record implementation
        /// </summary>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            List<int> appVApplicationUidsList = new List<int>();
            // InputObject takes priority. In every other set the uid parameter is used, even in
            // ByName, where it keeps its default 0. For example, -AppVApplicationName X yields
            // uids [0] with the name "X" passed alongside.
            if (this.InputObject != null)
            {
                // Each piped object contributes its Uid in input order; duplicates are kept.
                appVApplicationUidsList.AddRange(this.InputObject.Select(x => x.Uid));
            }
            else
            {
                appVApplicationUidsList.Add(this.AppVApplicationUid);
            }
            
            Dictionary<string, string> map;
            
            if (this.Map != null)
            {
                // A uid of 0 counts as not supplied. If Map is the only bound parameter, the call
                // ends here before any conversion or proxy call.
                if (this.InputObject == null && this.AppVApplicationUid == 0 && String.IsNullOrEmpty(this.AppVApplicationName))
                {
                    // This is necessary as the Map parameter can bind across parameter sets to an id parameter
                    ThrowTerminatingError(Fma.Sdk.CommonCmdlets.SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter \'Map\'. Please also supply one of the following parameters... InputObject, AppVApplicationUid, AppVApplicationName"), Fma.Sdk.CommonCmdlets.ReturnCode.InvalidParameterCombination, System.Management.Automation.ErrorCategory.InvalidArgument));
                }

                // The converter result is checked for null, which is treated as a failed
                // conversion and ends the command with a terminating error.
                map = Fma.Sdk.CommonCmdlets.PSObjectToStringDictionaryConverter.Convert(this.Map);
                if (map == null)
                {
                    ThrowTerminatingError(Fma.Sdk.CommonCmdlets.SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter \'Map\'. Cannot convert value to type \"Dictionary<string, string>\"."), Fma.Sdk.CommonCmdlets.ReturnCode.InvalidParameterCombination, System.Management.Automation.ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // Name is mandatory in every set that lacks Map, so the key is set here. For
                // example, -Name Owner becomes {"Owner": null}, a single entry with no value.
                map = new Dictionary<string, string>
                {
                    [this.Name] = null
                };
            }

            // The name argument is null unless a ByName set was used; the uid array always has at
            // least one element.
            return base.Proxy.RemoveAppLibAppVApplicationMetadata(appVApplicationUidsList.ToArray(), this.AppVApplicationName, map, this.LoggingId);
        }
        #endregion
    }

    #endregion

    #region RemoveAppLibAppVPackageMetadata
    /// <summary>
    /// Has the same parameter-set layout as the application cmdlet: a Name in the plain sets, a Map
    /// in the *Map sets, and ByMap with Map alone.
    /// </summary>
    [CmdletAttribute(VerbsCommon.Remove, "AppLibAppVPackageMetadata", DefaultParameterSetName="ById")]
    public class RemoveAppLibAppVPackageMetadataCommand : LoggingCmdletBase
    {
        #region Parameter int AppVPackageUid
        /// <summary>
        /// Gets or sets the value of the 'AppVPackageUid' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ById", Position=1, Mandatory=true, ValueFromPipeline=true, ValueFromPipelineByPropertyName=true)]
        [ParameterAttribute(ParameterSetName="ByIdMap", Position=1, Mandatory=true, ValueFromPipeline=true, ValueFromPipelineByPropertyName=true)]
        public int AppVPackageUid { get; set; }

        #endregion

        #region Parameter string AppVPackageName
        /// <summary>
        /// Gets or sets the value of the 'AppVPackageName' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ByName", Position=1, Mandatory=true, ValueFromPipeline=true, ValueFromPipelineByPropertyName=true)]
        [ParameterAttribute(ParameterSetName="ByNameMap", Position=1, Mandatory=true, ValueFromPipeline=true, ValueFromPipelineByPropertyName=true)]
        public string AppVPackageName { get; set; }

        #endregion

        #region Parameter AppVPackage InputObject
        /// <summary>
        /// Gets or sets the value of the 'InputObject' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ByInputObject", Position=1, ValueFromPipeline=true, Mandatory=true)]
        [ParameterAttribute(ParameterSetName="ByInputObjectMap", Position=1, ValueFromPipeline=true, Mandatory=true)]
        public AppVPackage[] InputObject { get; set; }

        #endregion

        #region Parameter string Name
        /// <summary>
        /// Gets or sets the value of the 'Name' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ById", Mandatory=true)]
        [ParameterAttribute(ParameterSetName="ByName", Mandatory=true)]
        [ParameterAttribute(ParameterSetName="ByInputObject", Mandatory=true)]
        [Obrotro.Fma.Sdk.CommonCmdlets.ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"\'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        #endregion

        #region Parameter PSObject Map
        /// <summary>
        /// Gets or sets the value of the 'Map' parameter.
        /// </summary>
        [ParameterAttribute(ParameterSetName="ByIdMap", Mandatory=true, ValueFromPipeline=true)]
        [ParameterAttribute(ParameterSetName="ByNameMap", Mandatory=true, ValueFromPipeline=true)]
        [ParameterAttribute(ParameterSetName="ByInputObjectMap", Mandatory=true, ValueFromPipeline=true)]
        [ParameterAttribute(ParameterSetName="ByMap", Mandatory=true, ValueFromPipeline=true)]
        public PSObject Map { get; set; }

        #endregion

        #region Process Record
        /// <summary>
        /// The Process Record implementation
        /// </summary>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            List<int> appVPackageUidsList = new List<int>();
            // Piped package objects win; otherwise the single AppVPackageUid is added, which is 0
            // when only AppVPackageName was given.
            if (this.InputObject != null)
            {
                appVPackageUidsList.AddRange(this.InputObject.Select(x => x.Uid));
            }
            else
            {
                appVPackageUidsList.Add(this.AppVPackageUid);
            }
            
            Dictionary<string, string> map;
            
            if (this.Map != null)
            {
                // This guards the ByMap set, where Map arrives without any package identifier.
                if (this.InputObject == null && this.AppVPackageUid == 0 && String.IsNullOrEmpty(this.AppVPackageName))
                {
                    // This is necessary as the Map parameter can bind across parameter sets to an id parameter
                    ThrowTerminatingError(Fma.Sdk.CommonCmdlets.SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter \'Map\'. Please also supply one of the following parameters... InputObject, AppVPackageUid, AppVPackageName"), Fma.Sdk.CommonCmdlets.ReturnCode.InvalidParameterCombination, System.Management.Automation.ErrorCategory.InvalidArgument));
                }

                // A null result means the Map value could not be turned into a string dictionary.
                map = Fma.Sdk.CommonCmdlets.PSObjectToStringDictionaryConverter.Convert(this.Map);
                if (map == null)
                {
                    ThrowTerminatingError(Fma.Sdk.CommonCmdlets.SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter \'Map\'. Cannot convert value to type \"Dictionary<string, string>\"."), Fma.Sdk.CommonCmdlets.ReturnCode.InvalidParameterCombination, System.Management.Automation.ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // Without Map, the request removes exactly one metadata name, sent with a null
                // value.
                map = new Dictionary<string, string>
                {
                    [this.Name] = null
                };
            }

            // The arguments are sent in this order: the uids, the package name (or null), the name
            // map, then LoggingId.
            return base.Proxy.RemoveAppLibAppVPackageMetadata(appVPackageUidsList.ToArray(), this.AppVPackageName, map, this.LoggingId);
        }
        #endregion
    }

    #endregion
}
