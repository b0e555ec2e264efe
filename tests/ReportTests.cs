using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class ReportTests
    {
        private static WeighingReportView Open(MainForm form, int[] weights)
        {
            TestHost.Call(form, "EnableLicensedFunctions");
            TestHost.Get<TileMenu>(form, "tileMenu").SelectTile("ixvivan", false, true);
            TestHost.Call(form, "Session_WeightReceived", form, weights);
            return TestHost.Get<WeighingReportView>(form, "reportView");
        }

        // Only the click runs in dir: the runner's shadow copy finds SQLite from the start folder.
        private static void Confirm(WeighingReportView view, string vin, string comment, string dir)
        {
            // The current directory is saved so it can be put back right after the click.
            string current = Environment.CurrentDirectory;
            TestHost.Get<TextBox>(view, "vinTextBox").Text = vin;
            TestHost.Get<TextBox>(view, "commentTextBox").Text = comment;
            Environment.CurrentDirectory = dir;
            TestHost.Get<Button>(view, "firstButton").PerformClick();
            Environment.CurrentDirectory = current;
        }

        [Fact]
        public void ConfirmWritesResultFileWithEscapedTextsAndWeightsInUnit()
        {
            string dir = Directory.CreateDirectory(Path.Combine(TestHost.DataHome, "xml")).FullName;
            using (MainForm form = TestHost.StartMainForm())
            {
                DisplayOptions options = TestHost.Get<DisplayOptions>(form, "configData");
                options.unitSymbol = "t";
                options.unitFactor = "0.001";
                options.decimals = 3;
                TestHost.Call(form, "ApplySettings");
                // Unit t with factor 0.001 and three decimals turns 510 kg into "0.510".
                Confirm(Open(form, new[] { 510, 490, 420, 385 }), "WBA12345678901234", "Probe \"A\" & B", dir);

                // After confirming, the store tile becomes enabled.
                Assert.True(TestHost.Get<Control>(form, "tileMenu").Controls["store"].Enabled);
                // Exactly one file must have been written to dir. Among its descendants the
                // comment sits on the second element, the VIN on the third, and the results from
                // the fifth on.
                XElement[] doc = XDocument.Load(Directory.GetFiles(dir).Single()).Descendants().ToArray();
                Assert.Equal("WBA12345678901234", doc[2].Attribute("shortVIN").Value);
                // The quotes and ampersand read back unchanged, so they were escaped when the XML
                // was written.
                Assert.Equal("Probe \"A\" & B", doc[1].Attribute("testComment").Value);
                // The seven values are the four weights, their sum 1805, the first pair 510 + 490
                // = 1000 and the second pair 420 + 385 = 805, each times 0.001.
                Assert.Equal(new[] { "0.510", "0.490", "0.420", "0.385", "1.805", "1.000", "0.805" }, doc.Skip(4).Select(r => r.Attribute("resultValueDbl").Value));
                Assert.All(doc.Skip(4), r => Assert.Equal("t", r.Attribute("testStepResultUnit").Value));
            }
        }

        [Fact]
        public void VinBoxRefusesOtherCharactersAndStopsAtMaxLength()
        {
            using (MainForm form = TestHost.StartMainForm())
            {
                TextBox vin = TestHost.Get<TextBox>(Open(form, new int[4]), "vinTextBox");
                vin.Text = "WBAO1I2Q3 w-4";
                Assert.Equal("WBA1234", vin.Text);
                vin.Text = new string('A', 40);
                // Setting 40 characters leaves 32.
                Assert.Equal(32, vin.Text.Length);
            }
        }

        [Fact]
        public void ArchiveListsReportsOpensGeneratedThenStoredDocument()
        {
            string log = Path.Combine(TestHost.DataHome, "open.log");
            // The log path and the PATH change are set on the test process itself, so the window
            // and whatever it starts inherit them. Each line of the log names an opened file.
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath("../../../../stubs/desktop") + ":" + Environment.GetEnvironmentVariable("PATH"));
            using (MainForm form = TestHost.StartMainForm())
            {
                WeighingReportView view = Open(form, new[] { 500, 500, 400, 400 });
                TileMenu menu = TestHost.Get<TileMenu>(form, "tileMenu");
                foreach (string vin in new[] { "WBA1", "WBA2", "WBA3" })
                {
                    Confirm(view, vin, vin == "WBA2" ? "Probe \"A\" & B" : "", TestHost.DataHome);
                    // Each confirmed report is stored through the store tile before the next VIN
                    // is entered.
                    menu.SelectTile("store", false, true);
                }
                menu.SelectTile("reports", false, true);
                ReportArchiveView archive = TestHost.Get<ReportArchiveView>(form, "archiveView");
                ListItemRow[] rows = TestHost.Get<Control>(TestHost.Get<Control>(archive, "listView"), "pnlItems").Controls.Cast<ListItemRow>().ToArray();
                Assert.Equal(new[] { "WBA1", "WBA2", "WBA3" }, rows.Select(r => TestHost.Get<Label>(r, "lblTitle").Text));
                Label comment = TestHost.Get<Label>(rows[1], "lblSubtitle");
                Assert.EndsWith("Probe \"A\" & B", comment.Text);
                // With UseMnemonic false the label shows the ampersand as text instead of treating
                // it as a mnemonic marker.
                Assert.False(comment.UseMnemonic);
                // tap presses a row and waits up to 5 s for the given condition.
                Action<int, Func<bool>> tap = (i, done) =>
                {
                    TestHost.Call(rows[i], "OnRowPressed", rows[i], null);
                    Assert.True(TestHost.Pump(done, 5000));
                };

                tap(0, () => File.Exists(log));
                // The first opened file is a generated page whose table holds the total 500 + 500
                // + 400 + 400 = 1800 kg.
                Assert.Contains("<td>1800 kg</td>", File.ReadAllText(File.ReadAllLines(log)[0]));
                File.Delete(File.ReadAllLines(log)[0]);
                DisplayOptions options = TestHost.Get<DisplayOptions>(form, "configData");
                string layouts = options.layoutsFolder;
                // Once the generated file is deleted and the layouts folder is set to "Missing",
                // row 0 still opens a second document, which carries its VIN. Row 1 instead
                // reports the absent layout file.
                options.layoutsFolder = "Missing";
                tap(0, () => File.ReadAllLines(log).Length == 2);
                Assert.Contains("<td>WBA1</td>", File.ReadAllText(File.ReadAllLines(log)[1]));
                tap(1, () => TestHost.Messages.Any(m => m.StartsWith("Die Layout-Datei fehlt:")));

                // A viewer still holds the opened report: the stored and the generated one fail with a message.
                using (new FileStream(File.ReadAllLines(log)[1], FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // While the second opened file is held with FileShare.None, row 0 fails with
                    // the database message. After the layouts folder is restored, row 2 fails with
                    // the open message.
                    tap(0, () => TestHost.Messages.Contains("ERR open file from Database"));
                    options.layoutsFolder = layouts;
                    tap(2, () => TestHost.Messages.Any(m => m.StartsWith("Der Bericht kann nicht geöffnet werden:")));
                }
                Assert.Equal(2, File.ReadAllLines(log).Length);
            }
        }
    }
}
