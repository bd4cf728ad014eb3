/*
 * Two result codes; Success is zero, so a default ErrorCode reads as Success.
 */
namespace outline_sdk_windows.Service
{
    public enum ErrorCode
    {
        Success,
        GenericFailure,
    }
}
