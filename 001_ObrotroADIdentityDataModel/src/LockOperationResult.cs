namespace Obrotro.ADIdentity.DataModel
{
    using System.ComponentModel;

    /// <summary>
    /// Lock operation result.
    /// </summary>
    [Description("thumbprint=CzH+ylcZ1e/p2DVtB4Yke2tyIYhdxode1+LTTNc9pIM=")]
    public enum LockOperationResult
    {
        /// <summary>
        /// Success
        /// </summary>
        Success = 0,

        /// <summary>
        /// Identity not found.
        /// </summary>
        IdentityNotFound,

        /// <summary>
        /// Identity not in the specified pool.
        /// </summary>
        IdentityNotFoundInPool,

        /// <summary>
        /// Identity state invalid for the requesed operation.
        /// </summary>
        IdentityStateInvalid,

        /// <summary>
        /// Failed to lock the identity object in AD.
        /// </summary>
        IdentityLockFailed,

        /// <summary>
        /// Identity pool not found.
        /// </summary>
        IdentityPoolNotFound,

        /// <summary>
        /// Unknown error.
        /// </summary>
        UnknownError = int.MaxValue,
    }
}
