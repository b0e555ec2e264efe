using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class SessionTests
    {
        private static readonly int[] Weights = new int[] { 512, 498, 430, 441 };

        internal static readonly string Link = Path.Combine(TestHost.DataHome, "ttyUSB-test");

        [Fact]
        public void WeightsFromTheScalesReachTheLiveView()
        {
            Run((form, scales) => Assert.Equal(Weights, Values(form)));
        }

        [Fact]
        public void StoppedScalesShowTheLostConnectionInTheToolbar()
        {
            Run((form, scales) =>
            {
                Func<string> status = () => TestHost.Get<Label>(TestHost.Get<object>(form, "toolbar"), "statusLabel").Text;
                Assert.EndsWith(TestHost.Get<string>(form, "textMessage1") + " " + Link, status());
                scales.Kill();
                string lost = TestHost.Get<string>(form, "textMessage2") + " " + Link;
                Assert.True(TestHost.Pump(() => status().EndsWith(lost), 6000), status());
            });
        }

        private static int[] Values(MainForm form)
        {
            // values can be null before any weights have arrived, which WeightsArrive allows for.
            return TestHost.Get<int[]>(TestHost.Get<object>(form, "displayView"), "values");
        }

        /// <summary>
        /// Types weights into the stand-in and waits until the live view shows them.
        /// </summary>
        internal static bool WeightsArrive(MainForm form, Process scales, int[] weights)
        {
            // Sends one line of space-separated weights per call; Flush pushes it out now instead
            // of leaving it in the writer's buffer.
            scales.StandardInput.WriteLine(string.Join(" ", weights));
            scales.StandardInput.Flush();
            // A null values array counts as empty, so the wait continues until the weights match
            // or 8 s run out.
            return TestHost.Pump(() => weights.SequenceEqual(Values(form) ?? new int[0]), 8000);
        }

        /// <summary>
        /// Starts the scales stand-in and the main window in the live view, opens the session on
        /// the stand-in's port, feeds it weights and waits until the view has them.
        /// </summary>
        internal static void Run(Action<MainForm, Process> test)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/scales/scales.py");
            ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + script + "\" --link \"" + Link + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            Process scales = Process.Start(info);
            MainForm form = null;
            try
            {
                Assert.Equal("PORT " + Link, scales.StandardOutput.ReadLine());
                form = TestHost.StartMainForm();
                TestHost.Call(form, "EnableLicensedFunctions");
                TestHost.Get<TileMenu>(form, "tileMenu").SelectTile("live", false, true);
                // The live tile is selected before the port is chosen, and the first weights must
                // arrive before the test body runs.
                TestHost.Call(form, "OnPortSelected", form, Link);
                Assert.True(WeightsArrive(form, scales, Weights));
                test(form, scales);
            }
            finally
            {
                if (!scales.HasExited)
                    scales.Kill();
                File.Delete(Link);
                if (form != null)
                    form.Dispose();
            }
        }
    }
}
