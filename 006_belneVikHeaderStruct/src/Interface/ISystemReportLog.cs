/*
 * Asynchronously logs a message at a level to the system report.
 */
using belneVik.Header.Enum;

namespace belneVik.Header.Interface
{
    public interface ISystemReportLog
    {
        Task Log(LogLevelEnum logLevel, string message);
    }
}
