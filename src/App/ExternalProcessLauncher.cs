using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Starts external programs and opens files.
    /// </summary>
    internal sealed class ExternalProcessLauncher
    {
        public string FileName = "";
        public string Name = "";
        public string Arguments = "";
        public IWin32Window Owner;
        public bool OnlyNew;
        public bool Started;

        public Task StartAsync()
        {
            return Task.FromResult(0);
        }

        public bool IsTeamViewerAvailable()
        {
            return false;
        }

        /// <summary>
        /// Opens the file with the desktop's opener.
        /// </summary>
        public static bool TryOpen(string path)
        {
            try
            {
                if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", "\"" + path + "\"");
                else
                    System.Diagnostics.Process.Start(path);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
