/*
 * Failure categories for DLC sync: general, download, delete or server errors.
 */
namespace Grow.Highway
{
    public enum DLCSyncErrorCode
    {
        GeneralError,
        DownloadError,
        DeleteError,
        ServerError
    }
}
