/*
 * Writes each entry to the console as "[timestamp][Level]message". The level name is yellow for
 * Warn and red for Error, and the message text is red only for Error. The overload that takes an
 * exception also prints its message and stack trace. The foreground color is set back to white at
 * the end, so output written after a call starts in white.
 */
using belneVik.Header.Enum;
using belneVik.Header.Interface;

namespace belneVik.SDK.Model;

public class ConsoleLogger : ILogger
{
    public void Log(LogLevelEnum logLevel, string message)
    {
        // This uses local time, unlike the UTC time sent in reports, with six fractional-second
        // digits.
        DateTime dtNow = DateTime.Now;
        string strTime = dtNow.ToString("yyyy-MM-dd HH:mm:ss.ffffff");
        Console.Write("[" + strTime + "]");

        Console.ForegroundColor = ConsoleColor.White;

        Console.Write("[");

        switch (logLevel)
        {
            case LogLevelEnum.Warn:
                Console.ForegroundColor = ConsoleColor.Yellow;
                break;
            case LogLevelEnum.Error:
                Console.ForegroundColor = ConsoleColor.Red;
                break;
            case LogLevelEnum.Log:
            default:
                Console.ForegroundColor = ConsoleColor.White;
                break;
        }

        // The enum member name is printed, for example "Warn".
        Console.Write(logLevel.ToString());

        Console.ForegroundColor = ConsoleColor.White;

        Console.Write("]");

        Console.ForegroundColor = ConsoleColor.White;

        // Only Error turns the message red; a Warn message stays white.
        switch (logLevel)
        {
            case LogLevelEnum.Error:
                Console.ForegroundColor = ConsoleColor.Red;
                break;

            default:
                Console.ForegroundColor = ConsoleColor.White;
                break;
        }

        Console.WriteLine(message);
        Console.ForegroundColor = ConsoleColor.White;
    }

    public void Log(LogLevelEnum logLevel, string message, Exception? e)
    {
        DateTime dtNow = DateTime.Now;
        string strTime = dtNow.ToString("yyyy-MM-dd HH:mm:ss.ffffff");
        Console.Write("[" + strTime + "]");

        Console.ForegroundColor = ConsoleColor.White;

        Console.Write("[");

        switch (logLevel)
        {
            case LogLevelEnum.Warn:
                Console.ForegroundColor = ConsoleColor.Yellow;
                break;
            case LogLevelEnum.Error:
                Console.ForegroundColor = ConsoleColor.Red;
                break;
            case LogLevelEnum.Log:
            default:
                Console.ForegroundColor = ConsoleColor.White;
                break;
        }

        Console.Write(logLevel.ToString());

        Console.ForegroundColor = ConsoleColor.White;

        Console.Write("]");

        Console.ForegroundColor = ConsoleColor.White;

        switch (logLevel)
        {
            case LogLevelEnum.Error:
                Console.ForegroundColor = ConsoleColor.Red;
                break;

            default:
                Console.ForegroundColor = ConsoleColor.White;
                break;
        }   
        Console.WriteLine(message);

        // A null exception prints only the message line.
        if (e != null)
        {
            // The exception text keeps the message color, so it is red for Error.
            Console.WriteLine(e.Message + Environment.NewLine + e.StackTrace);
        }
        Console.ForegroundColor = ConsoleColor.White;
    }
}
