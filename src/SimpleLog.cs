/*
 * Every overload builds one message and passes it to Log(string), which appends it as a single
 * line, stamped with local time, to the log file beside the executable. A lock keeps threads of
 * this process from interleaving their writes. I/O and access errors are swallowed, so a locked or
 * read-only log drops the line instead of throwing.
 */
using System;
using System.IO;

/// <summary>
/// Appends time-stamped lines to NorviTra.log beside the exe.
/// </summary>
public static class SimpleLog
{
    private static readonly object sync = new object();

    public static string LogFile
    {
        get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorviTra.log"); }
    }

    public static void Log(Exception ex)
    {
        Log(ex == null ? "(null exception)" : ex.ToString());
    }

    public static void Log(Exception ex, string message)
    {
        // With a null exception the message is logged followed by a single trailing space.
        Log(message + " " + (ex == null ? "" : ex.ToString()));
    }

    public static void Log(string message, string detail)
    {
        Log(message + " " + detail);
    }

    public static void Log(string message)
    {
        try
        {
            lock (sync)
            {
                // The stamp is year-month-day and 24-hour time with milliseconds; the file is
                // created on the first write.
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
            }
        }
        catch (IOException) { }
        catch (UnauthorizedAccessException) { }
    }
}
