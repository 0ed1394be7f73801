/*
 * Records a storage definition for a job group in PowerShell session state and makes no call to
 * the remote service. The job group's storage info is looked up by Guid, and is created and stored
 * on first use. It then gains one entry, keyed by the storage type's name, that holds the given
 * paths and an empty description.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Host.Sdk.Cmdlets;


    /// <summary>
    /// Cmdlet to add a storage definition to a job group held in the session state.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "HypStorage")]
    public class NewHypStorageCommand : WcfCmdletBase
    {
        [Parameter(Mandatory = true, Position = 1)]
        public Guid JobGroup { get; set; }

        [Parameter(Mandatory = true)]
        public StorageType StorageType { get; set; }

        [Parameter(Mandatory = true)]
        public string[] StoragePath { get; set; }

        protected override ReturnRecord Process()
        {
            // With no session state nothing is recorded, yet Success is still returned.
            if (this.SessionState != null)
            {
                var storageJobInfo = ProviderJobHelper.GetStorageJobInfo(this.JobGroup, this.SessionState);
                if (storageJobInfo == null)
                {
                    storageJobInfo = new NewStorageJobInfo();
                    ProviderJobHelper.StoreStorageJobInfo(this.JobGroup, this.SessionState, storageJobInfo);
                }
                // Keys are the enum value's name string, so each storage type can appear at most
                // once per job group. Supplying the same type again for the same job group throws
                // instead of replacing the entry.
                if (storageJobInfo.StorageDefinitions.ContainsKey(this.StorageType.ToString()))
                {
                    throw new InvalidOperationException("Duplicate StorageType supplied");
                }

                storageJobInfo.StorageDefinitions[this.StorageType.ToString()] = new NewStorageInfo()
                                                                        {
                                                                            Description = string.Empty,
                                                                            StoragePath = this.StoragePath
                                                                        };
            }

            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }
    }
}
