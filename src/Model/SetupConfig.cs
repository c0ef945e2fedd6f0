using System.Configuration;
using System.IO;
using EVMETOR.Core;

namespace EVMETOR.Model
{
    /// <summary>
    /// Product values from appSettings (Setup.exe.config), and the install folder and client type
    /// chosen in the wizard or read back from the uninstall entry.
    /// </summary>
    public static class SetupConfig
    {
        public static string AppCode { get { return ConfigurationManager.AppSettings["AppCode"]; } }

        public static string AppName { get { return ConfigurationManager.AppSettings["AppName"]; } }

        public static string ProductName { get { return ConfigurationManager.AppSettings["ProductName"]; } }

        public static string ProductGuid { get { return ConfigurationManager.AppSettings["ProductGuid"]; } }

        public static string Version { get { return ConfigurationManager.AppSettings["Version"]; } }

        public static string Brand { get { return ConfigurationManager.AppSettings["Brand"]; } }

        public static string AgentId { get { return ConfigurationManager.AppSettings["AgentId"]; } }

        public static string MerchantCode { get { return ConfigurationManager.AppSettings["MerchantCode"]; } }

        public static string LockSrvAppName { get { return ConfigurationManager.AppSettings["LockSrvAppName"]; } }

        public static string LockSrvName { get { return ConfigurationManager.AppSettings["LockSrvName"]; } }

        /// <summary>
        /// Install folder. The wizard shows the default first.
        /// </summary>
        public static string Location { get; set; } = @"D:\evmetor\" + AppCode;

        /// <summary>
        /// "1" main cashier, "2" second cashier, "3" kiosk.
        /// </summary>
        public static string ClientType { get; set; }

        /// <summary>
        /// Data1.cab is extracted here.
        /// </summary>
        public static string HostInstallLocation { get { return Location; } }

        public static string DBPath { get { return GetPgSQLDirectory(); } }

        public static string GetClientDirectory()
        {
            return Location;
        }

        /// <summary>
        /// The uninstaller goes into its uninstall subfolder.
        /// </summary>
        public static string GetUninstallExePath()
        {
            return Location;
        }

        public static string GetPgSQLDirectory()
        {
            return Path.Combine(Location, "pgsql");
        }

        public static string GetMakeOutDirectory()
        {
            return Path.Combine(Location, "MakeOut");
        }

        /// <summary>
        /// Reads Location and ClientType back from the uninstall entry, for Setup.exe -u.
        /// </summary>
        public static void ReadInstallRegKey()
        {
            string targetDir = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + ProductGuid;
            Location = SIRegHelper.GetRegistryKey(targetDir, "InstallLocation", Location);
            ClientType = SIRegHelper.GetRegistryKey(targetDir, "ClientType", ClientType);
        }
    }
}
