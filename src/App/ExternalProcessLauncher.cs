/*
 * Runs external programs on a background task and opens files with the desktop's opener.
 * StartAsync finds the program through Locate and records the outcome in Started, so callers read
 * Started only after awaiting the returned task. TryOpen is static and reports failure as false
 * instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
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

        /// <summary>
        /// Starts FileName (found next to the program or on PATH) with Arguments; with OnlyNew a
        /// running instance counts as started.
        /// </summary>
        public Task StartAsync()
        {
            return Task.Run(() =>
            {
                // With OnlyNew, any running process named like FileName without its extension,
                // e.g. tool for tool.exe, counts as started and nothing new is launched.
                if (OnlyNew && Process.GetProcessesByName(Path.GetFileNameWithoutExtension(FileName)).Length > 0)
                {
                    Started = true;
                    return;
                }
                try
                {
                    // When Locate finds nothing the bare FileName is used; a null Process, meaning
                    // no new process was started, leaves Started false.
                    using (Process process = Process.Start(Locate(FileName) ?? FileName, Arguments))
                        Started = process != null;
                }
                catch (Win32Exception)
                {
                    // Only Win32Exception, such as a missing file, becomes false; other exceptions
                    // fault the task.
                    Started = false;
                }
            });
        }

        public bool IsTeamViewerAvailable()
        {
            return Locate("rs_support.exe") != null;
        }

        private static string Locate(string fileName)
        {
            // The program directory is searched before each PATH entry; empty entries are skipped
            // and the first directory holding the file wins.
            foreach (string dir in (LayoutHelper.GetProgramDirectory() + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH")).Split(Path.PathSeparator))
            {
                if (dir != "" && File.Exists(Path.Combine(dir, fileName)))
                    return Path.Combine(dir, fileName);
            }
            return null;
        }

        /// <summary>
        /// Opens the file with the desktop's opener.
        /// </summary>
        public static bool TryOpen(string path)
        {
            try
            {
                // On Unix the path is quoted for xdg-open; any exception yields false.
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
