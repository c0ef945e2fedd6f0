using System.Diagnostics;

namespace EVMETOR.Core
{
    /// <summary>
    /// Starts other programs.
    /// </summary>
    public static class SIRunEXE
    {
        /// <summary>
        /// Starts the program and does not wait for it.
        /// </summary>
        public static void Run(string file, string args)
        {
            Process.Start(file, args);
        }

        /// <summary>
        /// Runs the command through cmd.exe /c, hidden, and waits for it.
        /// </summary>
        public static void RunCmd(string command)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("cmd.exe", "/c " + command);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }
    }
}
