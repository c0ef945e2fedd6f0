using System;
using System.Windows.Forms;
using EVMETOR.Model;

namespace EVMETOR.XSK.Setup
{
    static class Program
    {
        /// <summary>
        /// Setup.exe installs; Setup.exe -u {ProductGuid} uninstalls what the uninstall entry names.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool isUnInstall = args.Length > 0 && args[0] == "-u";
            if (isUnInstall)
            {
                SetupConfig.ReadInstallRegKey();
            }
            Application.Run(new FrmInstall(isUnInstall));
        }
    }
}
