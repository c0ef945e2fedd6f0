namespace EVMETOR.Core
{
    /// <summary>
    /// Values kept under HKEY_LOCAL_MACHINE for the client to read after setup.
    /// </summary>
    public static class RegistryStorage
    {
        /// <summary>
        /// Writes name=value under HKEY_LOCAL_MACHINE\subKey.
        /// </summary>
        public static void SaveBeforeExit(string value, string subKey, string name)
        {
            SIRegHelper.SetRegistryKey(@"HKEY_LOCAL_MACHINE\" + subKey, name, value);
        }
    }
}
