using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace EVMETOR.PGSQLServer
{
    /// <summary>
    /// The client's PostgreSQL database, as named in appSettings.
    /// </summary>
    public class PGManger
    {
        /// <summary>
        /// Backs the database up by pg_dump from pgBinDir, in custom format, to backupFile.
        /// Throws with pg_dump's error text when it fails.
        /// </summary>
        public void PgsqlBak(string backupFile, string pgBinDir)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(pgBinDir, "pg_dump"));
            startInfo.Arguments = string.Format("-h {0} -p {1} -U {2} -F c -f \"{3}\" {4}",
                ConfigurationManager.AppSettings["PgHost"], ConfigurationManager.AppSettings["PgPort"],
                ConfigurationManager.AppSettings["PgUser"], backupFile, ConfigurationManager.AppSettings["PgDatabase"]);
            startInfo.EnvironmentVariables["PGPASSWORD"] = ConfigurationManager.AppSettings["PgPassword"];
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardError = true;
            using (Process process = Process.Start(startInfo))
            {
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new Exception("pg_dump: " + error.Trim());
                }
            }
        }
    }
}
