using System;
using System.Linq;


namespace Obrotro.Fma.Sdk.Utilities.ProductInfo
{
    /// <summary>
    /// Base class for feature attributes.
    /// </summary>
    public class FeatureAttribute : Attribute
    {
        /// <summary>
        /// Gets the product code.
        /// </summary>
        public ProductCode ProductCode { get; }

        /// <summary>
        /// Gets the product version number when the feature first got implemented.
        /// </summary>
        public string Version { get; }


        /// <summary>
        /// Gets a value indicating if the feature is cloud only.
        /// </summary>
        public bool IsCloud { get; }


        /// <summary>
        /// True only when built through SAASFeatureAttribute, whose Version is then SaaSBurnInDate.
        /// </summary>
        public bool IsSaaSFeature { get; }



        /// <summary>
        /// Gets the array of the editions in which the feature is activated.
        /// </summary>
        public ProductEdition[] Editions { get; }


        /// <summary>
        /// Base for the three concrete attributes; protected so only subclasses choose the product
        /// code and flags. Editions is stored as given without copying or validation, and may be
        /// empty when the attribute lists no editions.
        /// </summary>
        protected FeatureAttribute(ProductCode productCode, string version, bool isCloud, bool isSaaSFeature, params ProductEdition[] editions)
        {
            ProductCode = productCode;
            Version = version;
            IsCloud = isCloud;
            IsSaaSFeature = isSaaSFeature;
            Editions = editions;
        }
    }


    /// <summary>
    /// The feature only exists in the Obrotro Cloud platform (aka. SAAS).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class CloudFeatureAttribute : FeatureAttribute
    {
        /// <summary>
        /// Every cloud feature gets CloudBurnInDate as its version and IsCloud true; the public
        /// overloads only differ by which product enum they accept.
        /// </summary>
        private CloudFeatureAttribute(ProductCode productCode, params ProductEdition[] editions)
            : base(productCode, ProductInformation.CloudBurnInDate, true, false, editions)
        { }

        /// <summary>
        /// Instantiates a new feature attribute for Cloud product CVADS.
        /// </summary>
        /// <param name="CvadsEditions">One or more editions of the product.</param>
        public CloudFeatureAttribute(params CVADS[] CvadsEditions)
            : this(ProductCode.CVADS, CvadsEditions.Select(x => (ProductEdition)x).ToArray())
        { }


        /// <summary>
        /// Instantiates a new feature attribute for Cloud product VADS.
        /// </summary>
        /// <param name="VadsEditions">One or more editions of the product.</param>
        public CloudFeatureAttribute(params VADS[] VadsEditions)
            : this(ProductCode.VADS, VadsEditions.Select(x => (ProductEdition)x).ToArray())
        { }


        /// <summary>
        /// Instantiates a new feature attribute for Cloud product VAS.
        /// </summary>
        /// <param name="VasEditions">One or more editions of the product.</param>
        public CloudFeatureAttribute(params VAS[] VasEditions)
            : this(ProductCode.VAS, VasEditions.Select(x => (ProductEdition)x).ToArray())
        { }


        /// <summary>
        /// Instantiates a new feature attribute for Cloud product VDS.
        /// </summary>
        /// <param name="VdsEditions">One or more editions of the product.</param>
        public CloudFeatureAttribute(params VDS[] VdsEditions)
            : this(ProductCode.VDS, VdsEditions.Select(x => (ProductEdition)x).ToArray())
        { }
    }


    /// <summary>
    /// The feature only exists in On-Prem version of Obrotro Virtual Apps and Desktops.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class OnPremFeatureAttribute : FeatureAttribute
    {

        /// <summary>
        /// IsCloud and IsSaaSFeature are always false here; version is passed through unchanged.
        /// </summary>
        private OnPremFeatureAttribute(ProductCode productCode, string version, params ProductEdition[] editions)
            : base(productCode, version, false, false, editions)
        { }


        /// <summary>
        /// Instantiates a new feature attribute for On-Prem product XDT (RalveVan) with a custom version.
        /// </summary>
        /// <param name="version">Product version number when the feature first got introduced.</param>
        /// <param name="XdtEditions">One or more editions of the product.</param>
        public OnPremFeatureAttribute(string version, params XDT[] XdtEditions)
            : this(ProductCode.XDT, version, XdtEditions.Select(x => (ProductEdition)x).ToArray())
        { }


        /// <summary>
        /// Instantiates a new feature attribute for On-Prem product XDT (RalveVan) without a custom version.
        /// </summary>
        /// <param name="XdtEditions">One or more editions of the product.</param>
        public OnPremFeatureAttribute(params XDT[] XdtEditions)
            : this(ProductCode.XDT, "", XdtEditions.Select(x => (ProductEdition)x).ToArray())
        { }


        /// <summary>
        /// Instantiates a new feature attribute for On-Prem product MPS (XenApp/Platinum) with a custom version.
        /// </summary>
        /// <param name="version">Product version number when the feature first got introduced.</param>
        /// <param name="MpsEditions">One or more editions of the product.</param>
        public OnPremFeatureAttribute(string version, params MPS[] MpsEditions)
            : this(ProductCode.MPS, version, MpsEditions.Select(x => (ProductEdition)x).ToArray())
        { }


        /// <summary>
        /// Instantiates a new feature attribute for On-Prem product MPS (XenApp/Platinum) without a custom version.
        /// </summary>
        /// <param name="MpsEditions">One or more editions of the product.</param>
        public OnPremFeatureAttribute(params MPS[] MpsEditions)
            : this(ProductCode.MPS, "", MpsEditions.Select(x => (ProductEdition)x).ToArray())
        { }
    }


    /// <summary>
    /// Like OnPremFeatureAttribute, but marks the feature as a SaaS feature.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SAASFeatureAttribute : FeatureAttribute
    {
        /// <summary>
        /// Reports IsCloud false even though IsSaaSFeature is true, and Version is always
        /// SaaSBurnInDate.
        /// </summary>
        private SAASFeatureAttribute(ProductCode productCode, params ProductEdition[] editions)
            : base (productCode, ProductInformation.SaaSBurnInDate, false, true, editions)
        { }


        /// <summary>
        /// Instantiates a new feature attribute for On-Prem product XDT (RalveVan).
        /// </summary>
        /// <param name="XdtEditions">One or more editions of the product.</param>
        public SAASFeatureAttribute(params XDT[] XdtEditions) 
            : this(ProductCode.XDT, XdtEditions.Select(x => (ProductEdition)x).ToArray())
        { }

        /// <summary>
        /// Instantiates a new feature attribute for On-Prem product MPS (XenApp/Platinum).
        /// </summary>
        /// <param name="MpsEditions">One or more editions of the product.</param>
        public SAASFeatureAttribute(params MPS[] MpsEditions)
            : this(ProductCode.MPS, MpsEditions.Select(x => (ProductEdition)x).ToArray())
        { }
    }

}
