namespace Obrotro.ADIdentity.DataModel
{
    /// <summary>
    /// NameDomainHintMap is used to map an account name with a domain controller name
    /// </summary>
    public class NameDomainHintMap
    {
        /// <summary>
        /// Gets or sets the name of the DC
        /// </summary>
        public string DomainControllerName { get; set; }

        /// <summary>
        /// Gets or sets the AD account name
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Convert to string
        /// </summary>
        /// <returns>String containing type and other member names of field</returns>
        public override string ToString()
        {
            // Null fields print as empty text, for example "...NameDomainHintMap : Name PC01$
            // (dc1)".
            return base.ToString() + " : Name " + (this.AccountName ?? string.Empty) + " (" + (this.DomainControllerName ?? string.Empty) + ")";
        }
    }
}
