/*
 * Runs a main cashier install, seeds a table in the PostgreSQL database named in appSettings, then
 * drives the uninstall and checks the backup, the removed folder, the registry values and the
 * shortcut. A second test calls PgsqlBak directly with an output path that cannot be written, to
 * check that pg_dump's error text reaches the exception.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Model;
using EVMETOR.PGSQLServer;
using Xunit;

namespace EVMETOR.XSK.Setup.Tests
{
    public class UninstallTests
    {
        [Fact]
        public void UninstallBacksUpTheDatabaseAndRemovesTheInstall()
        {
            Driver.WritePackage();
            string location = Driver.NewLocation();
            // The install driver is disposed at once; only the files and registry entries it left
            // are needed.
            using (Driver.Install("rdbMain", location))
            {
            }
            // The system's pg_dump stands in for the one that Data2.cab carries on Windows.
            System.IO.File.Copy("/usr/bin/pg_dump", Path.Combine(location, "pgsql", "bin", "pg_dump"));
            // The probe table gives the backup a known name to search for.
            Psql("DROP TABLE IF EXISTS uninstall_probe; CREATE TABLE uninstall_probe (id int); INSERT INTO uninstall_probe VALUES (1);");

            // The same read-back as Program.Main for Setup.exe -u.
            SetupConfig.Location = null;
            SetupConfig.ClientType = null;
            // With both values cleared, the defaults passed to GetRegistryKey are null, so
            // Location and ClientType can only come from the uninstall entry that the install
            // wrote.
            SetupConfig.ReadInstallRegKey();
            using (Driver driver = new Driver(true))
            {
                driver.WaitForFinish();
                Assert.Equal("卸载完成", driver.Find<Button>("btnFinish").Text);
            }

            // The backup lands beside the install folder, in the GUID folder that is fresh for
            // each run, so Single finds only this run's file.
            byte[] backup = System.IO.File.ReadAllBytes(Directory.GetFiles(Path.Combine(location, "..", "PostgreSQL_backup"), "*.bak").Single());
            // Custom format (-F c) dumps begin with the PGDMP header.
            Assert.Equal("PGDMP", Encoding.ASCII.GetString(backup, 0, 5));
            Assert.Contains("uninstall_probe", Encoding.ASCII.GetString(backup));
            Assert.False(Directory.Exists(location));
            Assert.False(SIRegHelper.IsRegKeyExists(Driver.UninstallKey + SetupConfig.ProductGuid, "ProductID"));
            Assert.False(SIRegHelper.IsRegKeyExists(@"HKEY_LOCAL_MACHINE\SOFTWARE\evmetor\isshsk9\setup", "ClientType"));
            Assert.False(System.IO.File.Exists(Driver.Desktop("汇食客门店系统(主).lnk")));
        }

        [Fact]
        public void FailedBackupThrowsWithPgDumpsError()
        {
            // The output directory does not exist, so pg_dump exits non-zero and its stderr is
            // expected in the thrown message.
            Exception ex = Assert.Throws<Exception>(() => new PGManger().PgsqlBak("/nonexistent/backup.bak", "/usr/bin"));
            Assert.Contains("could not open output file", ex.Message);
        }

        private static void Psql(string sql)
        {
            // With ON_ERROR_STOP, psql exits non-zero on the first failing statement, and the exit
            // code check turns that into a test failure; the SQL sits inside double quotes, so it
            // must contain none.
            ProcessStartInfo startInfo = new ProcessStartInfo("psql", string.Format("-q -v ON_ERROR_STOP=1 -h {0} -U {1} -d {2} -c \"{3}\"",
                ConfigurationManager.AppSettings["PgHost"], ConfigurationManager.AppSettings["PgUser"], ConfigurationManager.AppSettings["PgDatabase"], sql));
            startInfo.EnvironmentVariables["PGPASSWORD"] = ConfigurationManager.AppSettings["PgPassword"];
            startInfo.UseShellExecute = false;
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
