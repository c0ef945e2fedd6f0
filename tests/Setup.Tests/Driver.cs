using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVMETOR.XSK.Setup.Tests
{
    /// <summary>
    /// Shows FrmInstall and drives it by its controls' names. Message boxes are closed as they
    /// open, and their captions kept.
    /// </summary>
    internal sealed class Driver : IDisposable
    {
        public const string UninstallKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        public readonly FrmInstall Form;

        public readonly List<string> Boxes = new List<string>();

        private readonly System.Windows.Forms.Timer _closer = new System.Windows.Forms.Timer { Interval = 100 };

        public Driver(bool isUnInstall)
        {
            Form = new FrmInstall(isUnInstall);
            _closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Boxes.Add(box.Text);
                    box.Close();
                }
            };
            _closer.Start();
            Form.Show();
        }

        public T Find<T>(string name) where T : System.Windows.Forms.Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Name of the page that panlMain shows.
        /// </summary>
        public string Page
        {
            get { return Find<Panel>("panlMain").Controls.Cast<System.Windows.Forms.Control>().Single().Name; }
        }

        public void Click(string name)
        {
            Find<Button>(name).PerformClick();
        }

        /// <summary>
        /// Pumps messages until the finish button is enabled, as both workers leave it.
        /// </summary>
        public void WaitForFinish()
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!Find<Button>("btnFinish").Enabled)
            {
                Assert.True(watch.Elapsed < TimeSpan.FromMinutes(2), "the wizard did not finish");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Picks the install type and the folder, and installs.
        /// </summary>
        public static Driver Install(string typeRadio, string location)
        {
            Driver driver = new Driver(false);
            driver.Find<RadioButton>(typeRadio).Checked = true;
            driver.Click("btnNextOne");
            driver.Find<TextBox>("txtPath").Text = location;
            driver.Click("btnNextTwo");
            driver.WaitForFinish();
            return driver;
        }

        /// <summary>
        /// Lays Data1.cab and Data2.cab beside Setup.exe, each with an entry of a Chinese name.
        /// </summary>
        public static void WritePackage()
        {
            WriteCab("Data1.cab", "说明.txt");
            WriteCab("Data2.cab", "bin/数据库.txt");
        }

        private static void WriteCab(string name, string entry)
        {
            using (ZipFile zip = new ZipFile(Encoding.GetEncoding("gb2312")))
            {
                zip.AddEntry(entry, "content");
                zip.Save(Path.Combine(Application.StartupPath, name));
            }
        }

        public static string NewLocation()
        {
            return Path.Combine(Path.GetTempPath(), "setup-tests", Guid.NewGuid().ToString("N"), "xsk");
        }

        public static string Desktop(string shortcutName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), shortcutName);
        }

        public void Dispose()
        {
            _closer.Dispose();
            Form.Dispose();
        }
    }
}
