/*
 * Appends one line per call to logPath + pageName + ".log", stamped with local time, and creates
 * the folder first. Because the path is built by plain concatenation, logPath must end with a
 * directory separator.
 */
using System;
using System.IO;

namespace LoggingErrorMessage
{
    public class LoggingErrorMessage
    {
        public static void WriteErrorLog(String logPath, String pageName, String functionName, String message)
        {
            Directory.CreateDirectory(logPath);
            File.AppendAllText(logPath + pageName + ".log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + functionName + ": " + message + Environment.NewLine);
        }
    }
}
