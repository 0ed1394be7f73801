namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Contains an indication of which PSCmdlet is mapped to Item operations.
    /// Useful while implementing Provider Custom operations.
    /// </summary>
    public enum ProviderCmdlet
    {
        /// <summary>
        /// None of the cmdlets are mapped to Item operations.
        /// </summary>
        None = 0,

        /// <summary>
        /// Clear-Item cmdlet is mapped to Item operations.
        /// </summary>
        ClearItem = 1,

        /// <summary>
        /// Copy-Item cmdlet is mapped to Item operations.
        /// </summary>
        CopyItem = 2,

        /// <summary>
        /// Get-ChildItem cmdlet is mapped to Item operations.
        /// </summary>
        GetChildItem = 3,

        /// <summary>
        /// Get-ChildItem cmdlet with -Name switch is mapped to Item operations.
        /// </summary>
        GetChildItemByName = 4,

        /// <summary>
        /// Get-Item cmdlet is mapped to Item operations.
        /// </summary>
        GetItem = 5,

        /// <summary>
        /// Invoke-Item cmdlet is mapped to Item operations.
        /// </summary>
        InvokeItem = 6,

        /// <summary>
        /// Test-Path cmdlet is mapped to Item operations.
        /// </summary>
        TestPath = 7,

        /// <summary>
        /// Move-Item cmdlet is mapped to Item operations.
        /// </summary>
        MoveItem = 8,

        /// <summary>
        /// New-PSDrive cmdlet is mapped to Item operations.
        /// </summary>
        NewDrive = 9,

        /// <summary>
        /// New-Item cmdlet is mapped to Item operations.
        /// </summary>
        NewItem = 10,

        /// <summary>
        /// Remove-Item cmdlet is mapped to Item operations.
        /// </summary>
        RemoveItem = 11,

        /// <summary>
        /// Rename-Item cmdlet is mapped to Item operations.
        /// </summary>
        RenameItem = 12,

        /// <summary>
        /// Set-Item cmdlet is mapped to Item operations.
        /// </summary>
        SetItem = 13,

        /// <summary>
        /// Start cmdlet is mapped to Item operations.
        /// </summary>
        Start = 14,

        /// <summary>
        /// Get-ChildItem -Name (the provider's GetChildName) is mapped to Item operations.
        /// </summary>
        GetChildName = 15,

        /// <summary>
        /// Test-Path (the provider's ItemExists) is mapped to Item operations.
        /// </summary>
        ItemExists = 16
    }
}
