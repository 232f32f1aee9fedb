/*
 * State sync failure kinds, with a distinct case for a user who is already connected.
 */
namespace Grow.Highway
{
    public enum StateSyncErrorCode
    {
        GeneralError,
        ServerError,
        UpdateStateError,
        UserAlreadyConnected
    }
}
