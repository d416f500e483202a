/*
 * Formats each log call as one Trace line: the local time to the millisecond, then the severity
 * name, source, message and, when one is given, the exception's full text.
 */
using System;
using System.Diagnostics;

namespace SmartAudio.Core
{
    public enum Severity
    {
        Information,
        Error
    }

    /// <summary>
    /// Writes the program's log lines through System.Diagnostics.Trace
    /// </summary>
    public static class SmartAudioLog
    {
        #region Log ()
        public static void Log(string source, Severity severity, string message)
        {
            // Writes the same line with no exception part.
            Log(source, severity, message, null);
        }

        public static void Log(string source, Severity severity, string message, Exception ex)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + severity + " " + source + " " + message + (ex != null ? " " + ex : ""));
        }
        #endregion
    }
}
