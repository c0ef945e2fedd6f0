using System.Diagnostics;

namespace EVMETOR.Core
{
    /// <summary>
    /// Checks of the environment that setup installs into.
    /// </summary>
    public static class LicenseHelper
    {
        /// <summary>
        /// True when the VC++ runtime's registry entry says it is installed.
        /// </summary>
        public static bool CheckVirsualC_Plus_Plus()
        {
            return SIRegHelper.GetRegistryKey(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes\x86", "Installed", "0") == "1";
        }

        /// <summary>
        /// True once no vcredist process is running.
        /// </summary>
        public static bool CheckPermissionSetUpProcess()
        {
            return Process.GetProcessesByName("vcredist").Length == 0;
        }
    }
}
