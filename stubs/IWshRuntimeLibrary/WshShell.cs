// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary): a shortcut is saved as a text file of its fields.
namespace IWshRuntimeLibrary
{
    /// <summary>
    /// Creates shortcuts.
    /// </summary>
    public class WshShell
    {
        /// <summary>
        /// Returns the shortcut for the given .lnk path. Nothing is written until Save.
        /// </summary>
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    /// <summary>
    /// The creatable class of WshShell.
    /// </summary>
    public class WshShellClass : WshShell
    {
    }

    /// <summary>
    /// A shortcut file.
    /// </summary>
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string Arguments { get; set; }

        string WorkingDirectory { get; set; }

        int WindowStyle { get; set; }

        string IconLocation { get; set; }

        void Save();
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string _path;

        public WshShortcut(string path)
        {
            _path = path;
        }

        public string TargetPath { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        public int WindowStyle { get; set; }

        public string IconLocation { get; set; }

        /// <summary>
        /// Writes the shortcut file at its path, one field a line.
        /// </summary>
        public void Save()
        {
            System.IO.File.WriteAllLines(_path, new[]
            {
                "TargetPath=" + TargetPath,
                "Arguments=" + Arguments,
                "WorkingDirectory=" + WorkingDirectory,
                "WindowStyle=" + WindowStyle,
                "IconLocation=" + IconLocation
            });
        }
    }
}
