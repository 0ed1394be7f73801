/*
 * Defines a fixed catalogue of six products as ProductInformation entries: four cloud services and
 * two on-premises products. Each entry pairs a ProductCode with a display name, a cloud flag, the
 * version it first existed in, its known editions, a default edition, its licensing models and a
 * default licensing model. Because no entry sets AllEditions, reading that property on any entry
 * falls back to KnownEditions.
 */
using System;


namespace Obrotro.Fma.Sdk.Utilities.ProductInfo
{
    /// <summary>
    /// Being static, the class has no instances, so the catalogue is reached only through Products.
    /// </summary>
    public static class KnownProducts
    {
        /// <summary>
        /// Every entry keeps two rules: its DefaultEdition is one of its KnownEditions, and its
        /// DefaultLicensingModel matches the first LicensingModels item, as ProductInformation
        /// documents. Each KnownEditions set equals its per-product edition enum minus All and
        /// Disabled; for example, the MPS enum lists PLT, ENT and ADV besides those two. Readonly
        /// fixes only the array reference, so entries and their setters stay writable, and any
        /// change is seen by every reader of this shared array. Lookup by code has to scan, since
        /// the array is not keyed.
        /// </summary>
        public static readonly ProductInformation[] Products = new[]
        {
            new ProductInformation
            {
                // CVADS is the only cloud entry dated 7.26; VADS, VAS and VDS start at 7.27, and
                // the on-premises entries at 7.0. Its eight editions are the largest set in the
                // catalogue, with Full as the default.
                ProductCode = ProductCode.CVADS,
                Name = "Obrotro virtual apps and desktops service",
                IsCloud = true,
                ExistedSinceVersion = new Version(7, 26),
                KnownEditions = new[]
                {
                    ProductEdition.AzureVdi,
                    ProductEdition.DaaS,
                    ProductEdition.ExpressAdmin,
                    ProductEdition.Full,
                    ProductEdition.FullTrial,
                    ProductEdition.MultitenantCustomer,
                    ProductEdition.XAOnly,
                    ProductEdition.XDOnly
                },
                DefaultEdition = ProductEdition.Full,
                LicensingModels = new[] { ProductLicenseModel.UserDevice, ProductLicenseModel.Concurrent },
                DefaultLicensingModel = ProductLicenseModel.UserDevice
            },

            new ProductInformation
            {
                ProductCode = ProductCode.VADS,
                Name = "Virtual apps and desktops service",
                IsCloud = true,
                ExistedSinceVersion = new Version(7, 27),
                KnownEditions = new[]
                {
                    ProductEdition.Advanced,
                    ProductEdition.Premium,
                    ProductEdition.StandardForAzure,
                    ProductEdition.PremiumForGCP,
                    ProductEdition.StandardForGCP,
                    ProductEdition.StandardForAws
                },
                DefaultEdition = ProductEdition.Premium,
                LicensingModels = new[] { ProductLicenseModel.UserDevice, ProductLicenseModel.Concurrent },
                DefaultLicensingModel = ProductLicenseModel.UserDevice
            },

            new ProductInformation
            {
                ProductCode = ProductCode.VAS,
                Name = "Virtual apps service",
                IsCloud = true,
                ExistedSinceVersion = new Version(7, 27),
                KnownEditions = new[]
                {
                    ProductEdition.Advanced,
                    ProductEdition.Premium
                },
                DefaultEdition = ProductEdition.Premium,
                LicensingModels = new[] { ProductLicenseModel.UserDevice, ProductLicenseModel.Concurrent },
                DefaultLicensingModel = ProductLicenseModel.UserDevice
            },

            new ProductInformation
            {
                ProductCode = ProductCode.VDS,
                Name = "Virtual desktops service",
                IsCloud = true,
                ExistedSinceVersion = new Version(7, 27),
                KnownEditions = new[]
                {
                    ProductEdition.Premium,
                    ProductEdition.Essentials
                },
                DefaultEdition = ProductEdition.Premium,
                LicensingModels = new[] { ProductLicenseModel.UserDevice, ProductLicenseModel.Concurrent },
                DefaultLicensingModel = ProductLicenseModel.UserDevice
            },

            new ProductInformation
            {
                ProductCode = ProductCode.XDT,
                Name = "RalveVan",
                IsCloud = false,
                ExistedSinceVersion = new Version(7, 0),
                KnownEditions = new[]
                {
                    ProductEdition.PLT,
                    ProductEdition.ENT,
                    ProductEdition.APP,
                    ProductEdition.ADV,
                    ProductEdition.STD,
                    ProductEdition.BAS
                },
                DefaultEdition = ProductEdition.PLT,
                LicensingModels = new[] { ProductLicenseModel.UserDevice, ProductLicenseModel.Concurrent },
                DefaultLicensingModel = ProductLicenseModel.UserDevice
            },

            new ProductInformation
            {
                ProductCode = ProductCode.MPS,
                Name = "XenApp",
                IsCloud = false,
                ExistedSinceVersion = new Version(7, 0),
                KnownEditions = new[]
                {
                    ProductEdition.PLT,
                    ProductEdition.ENT,
                    ProductEdition.ADV
                },
                DefaultEdition = ProductEdition.PLT,
                LicensingModels = new[] { ProductLicenseModel.Concurrent },
                DefaultLicensingModel = ProductLicenseModel.Concurrent
            },


        };
    }
}
