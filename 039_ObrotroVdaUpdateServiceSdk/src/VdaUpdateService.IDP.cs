namespace Obrotro.VdaUpdateService.Sdk
{
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// This enum decribes provisioning type.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisioningType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public enum ProvisioningType : int {
        
        /// <summary>
        /// Manual provisioning.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manual = 0,
        
        /// <summary>
        /// PVS provisioning.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PVS = 1,
        
        /// <summary>
        /// MCS provisioning.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MCS = 2,
    }
    
    /// <summary>
    /// This enum specifies session support.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SessionSupport", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public enum SessionSupport : int {
        
        /// <summary>
        /// Single session.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleSession = 0,
        
        /// <summary>
        /// Multi session.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiSession = 1,
    }
    
    /// <summary>
    /// This enum describes the states of catalog upgrades.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScheduleState", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public enum ScheduleState : int {
        
        /// <summary>
        /// Catalog not scheduled.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotScheduled = 0,
        
        /// <summary>
        /// Catalog upgrade scheduled.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeScheduled = 1,
        
        /// <summary>
        /// Catalog upgrade in progress.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeInProgress = 2,
        
        /// <summary>
        /// Catalog upgrade cancelled.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeCancelled = 3,
        
        /// <summary>
        /// Catalog upgrade failed.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeFailed = 4,
        
        /// <summary>
        /// Catalog upgrade successful.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeSuccessful = 5,
    }

    /// <summary>
    /// This enum describes the states of machine upgrades.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MachineScheduleState", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public enum MachineScheduleState : int {
        
        /// <summary>
        /// Unknown.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        /// <summary>
        /// Machine upgrade scheduled.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeScheduled = 1,
        
        /// <summary>
        /// Machine in the upgrade window state.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeInUpgradeWindow = 2,
        
        /// <summary>
        /// Machine upgrade in progress.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeInProgress = 3,
        
        /// <summary>
        /// Machine upgrade cancelled.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeCancelled = 4,
        
        /// <summary>
        /// Machine upgrade failed.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeFailed = 5,
        
        /// <summary>
        /// Machine upgrade successful.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeSuccess = 6,
        
        /// <summary>
        /// Machine upgrade failed validation.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeValidationFailed = 7,
    }
    
    /// <summary>
    /// This enum describes the upgrade state.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpgradeState", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public enum UpgradeState : int {
        
        /// <summary>
        /// Upgrade type not set.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MissingUpgradeType = 0,
        
        /// <summary>
        /// Upgrade has been scheduled.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeScheduled = 1,
        
        /// <summary>
        /// Upgrade is available.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeAvailable = 2,
        
        /// <summary>
        /// Machine is up to date.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpToDate = 3,
        
        /// <summary>
        /// Unknown state.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 4,
    }
    
    /// <summary>
    /// This enum describes the upgrade type.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpgradeType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public enum UpgradeType : int {
        
        /// <summary>
        /// Upgrade not set.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSet = 0,
        
        /// <summary>
        /// Upgrade to LTSR.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LTSR = 1,
        
        /// <summary>
        /// Upgrade to CR.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CR = 2,
    }
}
