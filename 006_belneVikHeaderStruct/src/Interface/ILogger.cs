/*
 * Logs a message at a level, optionally with a related exception.
 */
using belneVik.Header.Enum;

namespace belneVik.Header.Interface
{
    public interface ILogger
    {
        void Log(LogLevelEnum logLevel, string message);
        void Log(LogLevelEnum logLevel, string message, Exception? e);
    }
}
