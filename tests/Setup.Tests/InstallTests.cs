/*
 * Installs through the wizard into a fresh temporary folder per test and checks the results on
 * disk, in the registry and on the desktop, for a main cashier, a second cashier and a failed
 * install. Each test writes new Data1.cab and Data2.cab files first, so a cab deleted by one test
 * does not carry over into the next, and Driver turns off parallel test runs.
 */
using System.IO;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Model;
using Xunit;

namespace EVMETOR.XSK.Setup.Tests
{
    public class InstallTests
    {
        /// <summary>
        /// This shared data folder is not made per test, so files copied into it by earlier runs
        /// stay there.
        /// </summary>
        private static readonly string CommonData = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "evmetor", "xsk");

        [Fact]
        public void MainCashierUnpacksBothPackagesAndRegistersTheUninstaller()
        {
            Driver.WritePackage();
            string location = Driver.NewLocation();
            using (Driver driver = Driver.Install("rdbMain", location))
            {
                // The finish button's text is how success is told from failure; the rollback test
                // expects a different text.
                Assert.Equal("安装完成", driver.Find<Button>("btnFinish").Text);
                Assert.True(System.IO.File.Exists(Path.Combine(location, "说明.txt")));
                Assert.True(System.IO.File.Exists(Path.Combine(CommonData, "uninstall", "说明.txt")));
                Assert.True(System.IO.File.Exists(Path.Combine(location, "pgsql", "bin", "数据库.txt")));
                string setupExe = Path.Combine(location, "uninstall", "Setup.exe");
                Assert.True(System.IO.File.Exists(setupExe));
                Assert.True(System.IO.File.Exists(Path.Combine(CommonData, "Standard.Uninstall", "uninstall", "Setup.exe")));
                // Only Setup.exe goes into the uninstall subfolder; the cab packages are left
                // behind.
                Assert.False(System.IO.File.Exists(Path.Combine(location, "uninstall", "Data1.cab")));

                string key = Driver.UninstallKey + SetupConfig.ProductGuid;
                // Setup.exe is registered with -u and the product GUID, which is the form that
                // Program.Main reads as an uninstall.
                Assert.Equal(setupExe + " -u " + SetupConfig.ProductGuid, SIRegHelper.GetRegistryKey(key, "UninstallString", ""));
                Assert.Equal(location, SIRegHelper.GetRegistryKey(key, "InstallLocation", ""));
                // The main cashier radio stores client type "1" in the uninstall entry.
                Assert.Equal("1", SIRegHelper.GetRegistryKey(key, "ClientType", ""));
                // The install folder is also written as ClientPath under a separate product setup
                // key, apart from the uninstall entry.
                Assert.Equal(location, SIRegHelper.GetRegistryKey(@"HKEY_LOCAL_MACHINE\Software\evmetor\isshsk9\setup", "ClientPath", ""));

                // The desktop shortcut is checked by the TargetPath line that WshShortcut.Save
                // writes.
                Assert.Contains("TargetPath=" + Path.Combine(location, "EVMETOR.Client.exe"), System.IO.File.ReadAllLines(Driver.Desktop("汇食客门店系统(主).lnk")));
            }
        }

        [Fact]
        public void SecondCashierUnpacksNoDatabaseAndSkipsAnInstalledRuntime()
        {
            Driver.WritePackage();
            // A vcredist.exe that cannot run: the install only passes if the runtime is seen as installed.
            string vcredist = Path.Combine(Application.StartupPath, "vcredist.exe");
            System.IO.File.WriteAllText(vcredist, "not a program");
            // This is the registry value that CheckVirsualC_Plus_Plus reads; the finally block
            // removes the x86 key again so that later tests see no runtime.
            SIRegHelper.SetRegistryKey(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes\x86", "Installed", "1");
            string location = Driver.NewLocation();
            try
            {
                using (Driver driver = Driver.Install("rdbBack", location))
                {
                    Assert.Equal("安装完成", driver.Find<Button>("btnFinish").Text);
                    Assert.True(System.IO.File.Exists(Path.Combine(location, "说明.txt")));
                    // No pgsql folder means Data2.cab was not unpacked for a second cashier.
                    Assert.False(Directory.Exists(Path.Combine(location, "pgsql")));
                    Assert.False(System.IO.File.Exists(Path.Combine(location, "uninstall", "vcredist.exe")));
                    Assert.True(System.IO.File.Exists(Driver.Desktop("汇食客门店系统(副).lnk")));
                }
            }
            finally
            {
                System.IO.File.Delete(vcredist);
                SIRegHelper.DelRegistryTree(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes", "x86");
            }
        }

        [Fact]
        public void MissingData1ShowsTheErrorAndRollsBack()
        {
            Driver.WritePackage();
            // Only Data1.cab is removed; Data2.cab stays in place.
            System.IO.File.Delete(Path.Combine(Application.StartupPath, "Data1.cab"));
            // With no uninstall entry, the rollback removes the folder chosen in the wizard.
            SIRegHelper.DelRegistryTree(Driver.UninstallKey, SetupConfig.ProductGuid);
            string location = Driver.NewLocation();
            using (Driver driver = Driver.Install("rdbAuto", location))
            {
                // Exactly one message box must have opened, captioned with AppName; the Driver's
                // timer closed it and recorded its caption.
                Assert.Equal(new[] { SetupConfig.AppName }, driver.Boxes);
                Assert.Contains("data1.cab丢失", driver.Find<TextBox>("txtInfo").Text);
                Assert.Equal("关闭", driver.Find<Button>("btnFinish").Text);
                // After rollback, the folder chosen in the wizard must be gone.
                Assert.False(Directory.Exists(location));
            }
        }
    }
}
