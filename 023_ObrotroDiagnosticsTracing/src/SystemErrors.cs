namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>Win32 system error codes the providers test for.</summary>
    internal enum SystemErrors
    {
        ERROR_SUCCESS = 0,
        ERROR_HANDLE_DISK_FULL = 39,
        ERROR_DISK_FULL = 112,
    }
}
