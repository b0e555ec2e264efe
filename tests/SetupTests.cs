using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// Mono never raises DataReceived, so the test calls OnNum_PortComing when the adapter's
        /// answer waits, as Windows would.
        /// </summary>
        [Fact]
        public void ConfigureAdapterSendsTheChannelTelegramToTheAdapter()
        {
            string link = Path.Combine(TestHost.DataHome, "ttyUSB-setup");
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/scales/scales.py");
            ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + script + "\" --link \"" + link + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process scales = Process.Start(info);
            ChannelConfigPanel panel = new ChannelConfigPanel(new Translator("", false, false), null, new DisplayOptions());
            try
            {
                Assert.Equal("PORT " + link, scales.StandardOutput.ReadLine());
                Task task = (Task)TestHost.Call(panel, "ConfigureAdapter", link, 3, 2000);
                Assert.True(TestHost.Pump(() =>
                {
                    SerialPort port = TestHost.Get<SerialPort>(panel, "IPC_SERIALPORT");
                    if (port != null && port.IsOpen && port.BytesToRead > 0)
                        TestHost.Call(panel, "OnNum_PortComing", port, null);
                    return task.IsCompleted;
                }, 8000));
                Assert.Equal(ConfigState.Configured, TestHost.Get<ConfigState>(panel, "AdapterPort"));
                Assert.Equal(85, TestHost.Get<ProgressBar>(panel, "ProgressBar_Container").Value);
            }
            finally
            {
                scales.Kill();
                File.Delete(link);
                panel.Dispose();
            }
            Assert.Contains("RX CH;3\n", scales.StandardOutput.ReadToEnd());
        }

        [Fact]
        public void PoundsAndTwoDecimalsReachTheViewsAndStayAfterARestart()
        {
            MainForm form = TestHost.StartMainForm();
            try
            {
                ChannelConfigPanel panel = TestHost.Get<ChannelConfigPanel>(form, "configPanel");
                TestHost.Get<ComboBox>(panel, "ComboBox_Einheit").SelectedIndex = 2;
                TestHost.Get<ComboBox>(panel, "ComboBox_Dezimalstellen").SelectedIndex = 2;
                Assert.Equal("lb", TestHost.Get<string>(TestHost.Get<object>(form, "displayView"), "unitSymbol"));
                Assert.Contains("<decimals>2</decimals>", File.ReadAllText(LayoutHelper.GetConfigFilePath()));
                form.Dispose();
                form = TestHost.StartMainForm();
                panel = TestHost.Get<ChannelConfigPanel>(form, "configPanel");
                Assert.Equal("Pfund (lb)", TestHost.Get<ComboBox>(panel, "ComboBox_Einheit").Text);
                Assert.Equal(2, TestHost.Get<ComboBox>(panel, "ComboBox_Dezimalstellen").SelectedIndex);
            }
            finally
            {
                form.Dispose();
                File.Delete(LayoutHelper.GetConfigFilePath());
            }
        }
    }
}
