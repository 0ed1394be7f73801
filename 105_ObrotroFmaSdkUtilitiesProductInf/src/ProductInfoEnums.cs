namespace Obrotro.Fma.Sdk.Utilities.ProductInfo
{
    /// <summary>
    /// The product code.
    /// </summary>
    public enum ProductCode
    {
        /// <summary>
        /// Unknown sits at zero so a default-initialised field or failed parse reads as Unknown
        /// rather than a real product.
        /// </summary>
        Unknown,

        /// <summary>
        /// RalveVan
        /// </summary>
        XDT,


        /// <summary>
        /// Obrotro Virtual Apps and Desktops Service aka Obrotro DaaS or Cloud DaaS
        /// </summary>
        CVADS,


        /// <summary>
        /// Virtual Apps and Desktops Service
        /// </summary>
        VADS,


        /// <summary>
        /// Virtual Apps Service
        /// </summary>
        VAS,


        /// <summary>
        /// Virtual Desktops Service
        /// </summary>
        VDS,



        /// <summary>
        /// XenApp/Platinum
        /// </summary>
        MPS
    }



    /// <summary>
    /// Enumerates the different editions of Obrotro Virtual Apps and Desktops cloud product.
    /// </summary>
    public enum ProductEdition
    {

        /// <summary>
        /// Unknown is zero for the same reason as in ProductCode; the per-product enums below never
        /// include it.
        /// </summary>
        Unknown,

        /// <summary>
        /// All features of CVADS-eppl.
        /// </summary>
        All,


        /// <summary>
        /// No features activated in CVADS-eppl.
        /// </summary>
        Disabled,


        /// <summary>
        /// Obrotro Cloud Virtual Apps and Desktops for Azure VDI
        /// </summary>
        AzureVdi,

        /// <summary>
        /// Obrotro Cloud Virtual Apps and Desktops for Azure
        /// </summary>
        DaaS,


        /// <summary>
        /// Obrotro Cloud Virtual Apps and Desktops Enterprise
        /// </summary>
        ExpressAdmin,


        /// <summary>
        /// Obrotro Cloud Virtual Apps and Desktops Enterprise
        /// </summary>
        Full,


        /// <summary>
        /// Obrotro Cloud Virtual Apps and Desktops Enterprise with Trial
        /// </summary>
        FullTrial,


        /// <summary>
        /// Obrotro Cloud Virtual Apps and Desktops Enterpise (All)
        /// </summary>
        MultitenantCustomer,


        /// <summary>
        /// Obrotro cloud – Virtual apps and desktop service – Cloud only licensing - Virtual apps only(XA-only) (drop after 1811)
        /// </summary>
        XAOnly,


        /// <summary>
        /// Obrotro cloud – Virtual apps and desktop service – Cloud only licensing - Virtual desktops only(XD-only) (drop after 1811)
        /// </summary>
        XDOnly,






        /// <summary>
        /// VADS-eppl - Advanced
        /// </summary>
        Advanced,


        /// <summary>
        /// VADS-eppl - Premium 
        /// </summary>
        Premium,


        /// <summary>
        /// VADS-eppl - Standard for Azure
        /// </summary>
        StandardForAzure,


        /// <summary>
        /// VDS? - Essentials
        /// VDS is retired, but some customers may still have this edition in Entitlements.
        /// </summary>
        Essentials,


        /// <summary>
        /// VDA-eppl - Premium for GCP
        /// </summary>
        PremiumForGCP,


        /// <summary>
        /// VDA-eppl - Standard for GCP
        /// </summary>
        StandardForGCP,


        /// <summary>
        /// VDA-eppl - Standard for AWS
        /// </summary>
        StandardForAws,





        /// <summary>
        /// XD-eppl - Platinum
        /// </summary>
        PLT,


        /// <summary>
        /// XD-eppl - Enterprise
        /// </summary>
        ENT,


        /// <summary>
        /// XD-eppl - Advanced
        /// </summary>
        ADV,


        /// <summary>
        /// XD-eppl - Select aka Access/App
        /// </summary>
        APP,


        /// <summary>
        /// XD-eppl - Standard
        /// </summary>
        STD,


        /// <summary>
        /// XD-eppl - Basic
        /// </summary>
        BAS
    }



    /// <summary>
    /// Enumerates the licensing models.
    /// </summary>
    public enum ProductLicenseModel
    {
        /// <summary>
        /// Zero value, so an unset licence model is distinguishable from UserDevice.
        /// </summary>
        Unknown,

        /// <summary>
        /// Licensed per user.
        /// </summary>
        UserDevice,


        /// <summary>
        /// Licensed per parallel user session.
        /// </summary>
        Concurrent,
    }






    // Editions as defined in the product code.
    // The numbers are meaningless. We just need unique values in order for the enums to differ.



    /// <summary>
    /// Editions for Product 'CVADS'
    /// </summary>
    public enum CVADS
    {
        /// <summary>
        /// Each member takes the numeric value of the matching ProductEdition, which is what lets
        /// the attribute constructors convert with a plain cast. Changing a value here or
        /// reordering ProductEdition without keeping these aligned would map features to the wrong
        /// edition.
        /// </summary>
        All = ProductEdition.All,
        Disabled = ProductEdition.Disabled,
        AzureVdi = ProductEdition.AzureVdi,
        DaaS = ProductEdition.DaaS,
        ExpressAdmin = ProductEdition.ExpressAdmin,
        Full = ProductEdition.Full,
        FullTrial = ProductEdition.FullTrial,
        MultitenantCustomer = ProductEdition.MultitenantCustomer,
        XAOnly = ProductEdition.XAOnly,
        XDOnly = ProductEdition.XDOnly
    }


    /// <summary>
    /// Editions for Product 'VADS'
    /// </summary>
    public enum VADS
    {
        /// <summary>
        /// Each per-product enum is a distinct type so the attribute overload, and thus the
        /// ProductCode, is chosen by which enum the caller names.
        /// </summary>
        All = ProductEdition.All,
        Disabled = ProductEdition.Disabled,

        /// <summary>
        /// Values shared with VAS and VDS (Advanced, Premium) are equal across those enums; only
        /// the enum type tells the products apart.
        /// </summary>
        Advanced = ProductEdition.Advanced,
        Premium = ProductEdition.Premium,
        StandardForAzure = ProductEdition.StandardForAzure,
        PremiumForGCP = ProductEdition.PremiumForGCP,
        StandardForGCP = ProductEdition.StandardForGCP,
        StandardForAws = ProductEdition.StandardForAws
    }


    /// <summary>
    /// Editions for Product 'VAS'
    /// </summary>
    public enum VAS
    {
        All = ProductEdition.All,
        Disabled = ProductEdition.Disabled,

        Advanced = ProductEdition.Advanced,
        Premium = ProductEdition.Premium
    }


    /// <summary>
    /// Editions for Product 'VDS'
    /// </summary>
    public enum VDS
    {
        All = ProductEdition.All,
        Disabled = ProductEdition.Disabled,

        Premium = ProductEdition.Premium,
        Essentials = ProductEdition.Essentials
    }

    
    /// <summary>
    /// Editions for Product 'XDT'/RalveVan
    /// </summary>
    public enum XDT
    {
        All = ProductEdition.All,
        Disabled = ProductEdition.Disabled,

        /// <summary>
        /// XDT and MPS share PLT, ENT and ADV values, so the attribute overload selected by enum
        /// type is the only thing recording XDT versus MPS.
        /// </summary>
        PLT = ProductEdition.PLT,
        ENT = ProductEdition.ENT,
        ADV = ProductEdition.ADV,
        APP = ProductEdition.APP,
        STD = ProductEdition.STD,
        BAS = ProductEdition.BAS
    }


    /// <summary>
    /// Editions for Product 'MPS'/XenApp
    /// </summary>
    public enum MPS
    {
        /// <summary>
        /// MPS members must stay a subset of ProductEdition names used by MPS in KnownProducts for
        /// the catalogue and the attributes to agree.
        /// </summary>
        All = ProductEdition.All,
        Disabled = ProductEdition.Disabled,

        PLT = ProductEdition.PLT,
        ENT = ProductEdition.ENT,
        ADV = ProductEdition.ADV
    }

}
