/*
 * Appends each message or exception text to one log file per day, prefixing every line with a
 * timestamp and serialising writers through a single shared lock; exceptions go in as their full
 * ToString text, so stack traces land in the same file.
 */
using System;
using System.IO;

namespace EVMETOR.Core
{
    /// <summary>
    /// Setup log: one file a day under CommonApplicationData\evmetor\xsk\log, outside the install folder.
    /// </summary>
    public static class SILogger
    {
        private static readonly object _lock = new object();

        public static void WriteLog(string message)
        {
            Append(message);
        }

        public static void WriteErrorFile(Exception ex)
        {
            Append(ex.ToString());
        }

        private static void Append(string text)
        {
            string logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "evmetor", "xsk", "log");
            // The lock orders writers inside this process only; the folder is created again on
            // every call, so deleting it during setup raises no error.
            lock (_lock)
            {
                System.IO.Directory.CreateDirectory(logDir);
                System.IO.File.AppendAllText(Path.Combine(logDir, DateTime.Now.ToString("yyyyMMdd") + ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
            }
        }
    }
}
