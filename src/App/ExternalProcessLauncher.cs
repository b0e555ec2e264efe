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

        public static bool TryOpen(string path)
        {
            return false;
        }
    }
}
