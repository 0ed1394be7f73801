namespace Obrotro.CloudServices.Cws.Api.CaseServiceModels
{
    /// <summary>
    /// Represents role type of the author of the case comment
    /// </summary>
    public enum CaseCommentRoleType
    {
        /// <summary>
        /// Customer role type
        /// </summary>
        Customer = 0,

        /// <summary>
        /// Admin role type
        /// </summary>
        Admin = 1,

        /// <summary>
        /// Support Engineer role type
        /// </summary>
        Support = 2
    }
}
