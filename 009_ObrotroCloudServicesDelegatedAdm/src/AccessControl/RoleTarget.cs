namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
{
    /// <summary>
    /// Definition of role target
    /// </summary>
    public enum RoleTarget
    {
        /// <summary>
        /// for the DaaS itself
        /// </summary>
        Admin, 
        /// <summary>
        /// for the 1P app hosted inside the DaaS
        /// </summary>
        App,
        /// <summary>
        /// for app Client
        /// </summary>
        Group,
        /// <summary>
        /// Set to int.MaxValue so that adding members never moves it. Admin, App and Group keep the
        /// values 0 to 2.
        /// </summary>
        Undefined = int.MaxValue
    }
}
