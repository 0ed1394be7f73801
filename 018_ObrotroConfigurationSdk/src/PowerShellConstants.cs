namespace Obrotro.Configuration.Sdk
{
    /// <summary>
    /// Parameter set names and positions the object cmdlets (zones, edge servers, connector
    /// appliances) declare and the rename base class looks up.
    /// </summary>
    public static class PowerShellConstants
    {
        /// <summary>Parameter set names.</summary>
        public static class ParameterSetNames
        {
            public const string ById = "ById";
            public const string ByInputObject = "ByInputObject";
            public const string ByName = "ByName";
            public const string Filter = "Filter";
        }

        /// <summary>Parameter positions.</summary>
        public static class Positions
        {
            public const int First = 1;
            public const int Second = 2;
        }
    }

    /// <summary>
    /// Names of parameters the cmdlet base classes read from the bound parameters.
    /// </summary>
    public static class ParameterConstants
    {
        /// <summary>The parameter that carries piped SDK objects.</summary>
        public const string InputObjectParameterName = "InputObject";
    }
}
