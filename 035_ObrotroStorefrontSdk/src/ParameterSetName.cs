namespace Obrotro.Storefront.Sdk
{
    /// <summary>
    /// Parameter set names the cmdlets declare; they match the sets of the shared cmdlet bases.
    /// Inside a cmdlet the bare name is PSCmdlet.ParameterSetName, so cmdlets write Sdk.ParameterSetName.
    /// </summary>
    public static class ParameterSetName
    {
        public const string AllScripts = "AllScripts";
        public const string ById = "ById";
        public const string ByIdMap = "ByIdMap";
        public const string ByInputObject = "ByInputObject";
        public const string ByInputObjectMap = "ByInputObjectMap";
        public const string Credentials = "Credentials";
    }
}
