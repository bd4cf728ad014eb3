/*
 * Severity levels passed to ILogger and ISystemReportLog with a message.
 */
namespace belneVik.Header.Enum
{
    public enum LogLevelEnum
    {
        Debug,
        Info,
        Warn,
        Error,
        Log,
        Information
    }
}
