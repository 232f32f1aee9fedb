/*
 * Failure kinds for model sync: general, server or model-update errors.
 */
namespace Grow.Highway
{
    public enum ModelSyncErrorCode
    {
        GeneralError,
        ServerError,
        UpdateModelError
    }
}
