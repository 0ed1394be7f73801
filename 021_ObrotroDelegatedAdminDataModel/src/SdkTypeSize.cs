/*
 * Size numbers per field kind. Name and MetadataKey share 64, and TenantId and TenantName share
 * 128, so ToString on those values may print either name.
 */
namespace Obrotro.DelegatedAdmin.DataModel
{
    using System.ComponentModel;

    [Description("thumbprint=W9UQ2oqPv/ZDgIzZIMU3+1ofCNhj7okJ+MIkGEU8bog=")]
    public enum SdkTypeSize
    {
        Name = 64,
        Description = 256,
        MetadataKey = 64,
        MetadataValue = 1000,
        TenantId = 128,
        TenantName = 128
    }
}
