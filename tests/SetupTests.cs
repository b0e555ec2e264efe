using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// With the session on the stand-in's port, "Konfigurieren" frees the port for the
        /// exchange; a refused port gives it back, a configured one opens the session anew.
        /// </summary>
        [Fact]
        public void ConfigureFreesTheSessionsPortWritesTheChannelAndTheSessionComesBack()
        {
            SessionTests.Run((form, scales) =>
            {
                ChannelConfigPanel panel = TestHost.Get<ChannelConfigPanel>(form, "configPanel");
                ComboBox ports = TestHost.Get<ComboBox>(panel, "ComboBox_NPort");
                ProgressBar progress = TestHost.Get<ProgressBar>(panel, "ProgressBar_Container");
                TestHost.Get<ComboBox>(panel, "ComboBox_FunkID").SelectedIndex = 3;
                TestHost.Answer = DialogResult.Yes;
                try
                {
                    // A port that does not exist ends the exchange in PortError with progress at
                    // 15 and the port finder no longer running. Weights still arrive, so the
                    // session has its port back.
                    ports.SelectedIndex = ports.Items.Add("/dev/ttyUSB-missing");
                    TestHost.Call(panel, "InitAdapter_NEU");
                    Assert.True(TestHost.Pump(() => TestHost.Get<ConfigState>(panel, "AdapterState") == ConfigState.PortError && TestHost.Get<bool>(form, "portFinderRun") == false, 6000));
                    Assert.Equal(15, progress.Value);
                    Assert.True(SessionTests.WeightsArrive(form, scales, new[] { 1, 2, 3, 4 }));

                    ports.SelectedIndex = ports.Items.Add(SessionTests.Link);
                    TestHost.Call(panel, "InitAdapter_NEU");
                }
                finally
                {
                    TestHost.Answer = DialogResult.OK;
                }
                Assert.True(TestHost.Pump(() => progress.Value == 100, 8000));
                Assert.True(SessionTests.WeightsArrive(form, scales, new[] { 5, 6, 7, 8 }));
                Label status = TestHost.Get<Label>(TestHost.Get<object>(form, "toolbar"), "statusLabel");
                Assert.EndsWith(TestHost.Get<string>(form, "textMessage1") + " " + SessionTests.Link, status.Text);

                // The adapter goes away after the request: the exchange fails and lets go of the port.
                TestHost.Answer = DialogResult.Yes;
                TestHost.Call(panel, "InitAdapter_NEU");
                TestHost.Answer = DialogResult.OK;
                Assert.True(TestHost.Pump(() => progress.Value == 25, 5000));
                string frames = string.Join("\n", Enumerable.Range(0, 6).Select(i => scales.StandardOutput.ReadLine()));
                scales.Kill();
                Assert.Equal("RX CFG?\nRX CH;3\nRX CH;3\nRX CH;3\nRX CFG?\nRX CFG?", frames);
                // The failed exchange ends in Error and the panel's serial port field is null, so
                // the port is released.
                Assert.True(TestHost.Pump(() => TestHost.Get<ConfigState>(panel, "AdapterState") == ConfigState.Error, 3000));
                Assert.Null(TestHost.Get<SerialPort>(panel, "IPC_SERIALPORT"));

                // Once the adapter is back, the session takes it up and says so.
                scales = Process.Start(scales.StartInfo);
                try
                {
                    Assert.Equal("PORT " + SessionTests.Link, scales.StandardOutput.ReadLine());
                    Assert.True(SessionTests.WeightsArrive(form, scales, new[] { 9, 9, 9, 9 }));
                    Assert.EndsWith(TestHost.Get<string>(form, "textMessage1") + " " + SessionTests.Link, status.Text);
                }
                finally
                {
                    scales.Kill();
                }
            });
        }

        [Fact]
        public void PoundsAndTwoDecimalsReachTheViewsAndStayAfterARestart()
        {
            // Index 2 in both boxes shows lb in the display view and writes <decimals>2</decimals>
            // to the config file at once, with no save step.
            MainForm form = TestHost.StartMainForm();
            try
            {
                ChannelConfigPanel panel = TestHost.Get<ChannelConfigPanel>(form, "configPanel");
                TestHost.Get<ComboBox>(panel, "ComboBox_Einheit").SelectedIndex = 2;
                TestHost.Get<ComboBox>(panel, "ComboBox_Dezimalstellen").SelectedIndex = 2;
                Assert.Equal("lb", TestHost.Get<string>(TestHost.Get<object>(form, "displayView"), "unitSymbol"));
                Assert.Contains("<decimals>2</decimals>", File.ReadAllText(LayoutHelper.GetConfigFilePath()));
                form.Dispose();
                // A fresh window reads the file back: the unit box shows "Pfund (lb)" and decimals
                // index 2.
                form = TestHost.StartMainForm();
                panel = TestHost.Get<ChannelConfigPanel>(form, "configPanel");
                Assert.Equal("Pfund (lb)", TestHost.Get<ComboBox>(panel, "ComboBox_Einheit").Text);
                Assert.Equal(2, TestHost.Get<ComboBox>(panel, "ComboBox_Dezimalstellen").SelectedIndex);
            }
            finally
            {
                form.Dispose();
                // The config file is deleted so that later starts do not load pounds and two
                // decimals.
                File.Delete(LayoutHelper.GetConfigFilePath());
            }
        }
    }
}
