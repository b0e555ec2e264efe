using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class ClosingTests
    {
        /// <summary>
        /// A 50 ms timer fills every visible "Passwort" dialog with the current value of typed and
        /// accepts it, so changing typed between Close calls decides whether the password matches.
        /// </summary>
        [Fact]
        public void ClosingAsksToSaveNoKeepsTheWindowAndYesWritesTheSettings()
        {
            MainForm form = TestHost.StartMainForm();
            DisplayOptions options = TestHost.Get<DisplayOptions>(form, "configData");
            options.showAxes = true;
            options.exitPassword = "1234";
            string typed = "0000";
            Timer password = new Timer { Interval = 50 };
            password.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Passwort" && f.Visible).ToList())
                {
                    open.Controls.OfType<TextBox>().Single().Text = typed;
                    open.DialogResult = DialogResult.OK;
                }
            };
            password.Start();
            try
            {
                int shown = TestHost.Messages.Count;
                // With "0000" against the exit password "1234" the close is refused: the form
                // stays open and no new message is added.
                form.Close();
                Assert.False(form.IsDisposed);
                Assert.Equal(shown, TestHost.Messages.Count);
                typed = "1234";
                TestHost.Answer = DialogResult.No;
                // With the right password the save question comes up, and answering No still
                // leaves the window open.
                form.Close();
                Assert.Equal("Sollen die Einstellungen gespeichert werden?", TestHost.Messages[TestHost.Messages.Count - 1]);
                Assert.False(form.IsDisposed);
                // The config file is removed first, so its existence afterwards shows that
                // answering Yes wrote it.
                File.Delete(LayoutHelper.GetConfigFilePath());
                options.showAxes = false;
                TestHost.Answer = DialogResult.Yes;
                form.Close();
                Assert.True(File.Exists(LayoutHelper.GetConfigFilePath()));
            }
            finally
            {
                // TestHost.Answer is static and shared with the other tests, so it is set back to
                // OK whatever happened above.
                TestHost.Answer = DialogResult.OK;
                password.Dispose();
                form.Dispose();
            }
        }

        /// <summary>
        /// Runs the program with /system /teamviewer in a display of its own, the Windows stand-ins
        /// on PATH, and clicks its corner buttons after a close request.
        /// </summary>
        [Fact]
        public void WithSystemTheButtonsStartTheStandInsAndTheWindowRefusesToClose()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string log = Path.Combine(TestHost.DataHome, "stubs.log");
            // The -displayfd 1 option makes Xvfb pick a free display number and write it to
            // standard output, which the next line reads.
            Process xvfb = Start("Xvfb", "-displayfd 1 -screen 0 1280x800x24", null);
            string display = ":" + xvfb.StandardOutput.ReadLine();
            Process app = Start("mono", "galsavik.exe /system /teamviewer", display);
            try
            {
                for (int i = 0; i < 30 && !File.Exists(log); i++)
                {
                    Xdo("key Return sleep 0.3 mousemove 1135 32 click 1 sleep 0.7");
                }
                // Finds the window by its title and sends it a close request the way a window
                // manager does; the process must still be running afterwards, as asserted below.
                RequestClose(display, long.Parse(Xdo("search --name GalsaVik").Split('\n')[0]));
                Xdo("sleep 1 mousemove 1071 32 click 1 sleep 0.3 mousemove 1007 32 click 1 sleep 1");
                string[] lines = File.ReadAllLines(log);
                Assert.Contains("shutdown.exe /s /t 0", lines);
                Assert.Contains("shutdown.exe /r /t 0", lines);
                Assert.Contains("rs_support.exe ", lines);
                Assert.False(app.HasExited);
            }
            finally
            {
                app.Kill();
                xvfb.Kill();
            }

            Process Start(string file, string arguments, string screen)
            {
                ProcessStartInfo info = new ProcessStartInfo(file, arguments);
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                info.WorkingDirectory = dir;
                info.EnvironmentVariables["DISPLAY"] = screen;
                info.EnvironmentVariables["PATH"] = Path.GetFullPath(Path.Combine(dir, "../../../../stubs/windows")) + ":" + Environment.GetEnvironmentVariable("PATH");
                info.EnvironmentVariables["GALSAVIK_STUB_LOG"] = log;
                return Process.Start(info);
            }

            // Uses display, which is set right after Xvfb starts and before the first call. Output
            // is read to the end before WaitForExit, so a full redirected pipe cannot block
            // xdotool, and search results come back through it.
            string Xdo(string commands)
            {
                using (Process xdo = Start("xdotool", commands, display))
                {
                    string output = xdo.StandardOutput.ReadToEnd();
                    xdo.WaitForExit();
                    return output;
                }
            }
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")]
        private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, IntPtr[] xevent);
        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Asks a window to close as a window manager does (ClientMessage WM_DELETE_WINDOW).
        /// </summary>
        private static void RequestClose(string display, long window)
        {
            IntPtr x = XOpenDisplay(display);
            // The 24 IntPtr slots match the size of Xlib's XEvent union on a 64-bit system, and
            // the slots used follow XClientMessageEvent. They are type (ClientMessage), window,
            // message_type, format 32 and the first data item. Serial, send_event and display stay
            // zero.
            IntPtr[] message = new IntPtr[24];
            message[0] = (IntPtr)33;
            message[4] = (IntPtr)window;
            message[5] = XInternAtom(x, "WM_PROTOCOLS", false);
            message[6] = (IntPtr)32;
            message[7] = XInternAtom(x, "WM_DELETE_WINDOW", false);
            XSendEvent(x, (IntPtr)window, false, IntPtr.Zero, message);
            XCloseDisplay(x);
        }
    }
}
