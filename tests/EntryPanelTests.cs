/*
 * Checks the entry panel behind the aldebex tiles. The four weights are summed and shown as
 * weight, tare, net and gross. OK takes the current sum as tare and Cancel drops it, while taps on
 * the unit display step through the units. StartTile enables the licensed tiles before selecting
 * one, and Shown reads a panel display's text by field name.
 */
using System;
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class EntryPanelTests
    {
        private static MainForm StartTile(string tile)
        {
            MainForm form = TestHost.StartMainForm();
            TestHost.Call(form, "EnableLicensedFunctions");
            ((TileMenu)TestHost.Get<Control>(form, "tileMenu")).SelectTile(tile, false, true);
            return form;
        }

        private static string Shown(MainForm form, string display)
        {
            return TestHost.Get<Control>(TestHost.Get<Control>(form, "entryPanel"), display).Text;
        }

        [Theory]
        [InlineData("aldebex4", 4)]
        [InlineData("aldebex3", 3)]
        public void TileShowsTheSummedWeightAsWeightTareNetAndGross(string tile, int unitSlots)
        {
            MainForm form = StartTile(tile);
            try
            {
                // The sum is 100 + 120 + 90 + 110 = 420 kg; with no tare, net and gross equal it.
                TestHost.Call(form, "Session_WeightReceived", form, new int[] { 100, 120, 90, 110 });
                Assert.Equal("420 kg", Shown(form, "weightDisplay"));
                Assert.Equal("0 kg", Shown(form, "tareDisplay"));
                Assert.Equal("420 kg", Shown(form, "netDisplay"));
                Assert.Equal("420 kg", Shown(form, "grossDisplay"));
                // aldebex4 has four unit slots and aldebex3 three, yet both must give the same
                // four texts below.
                Assert.Equal(unitSlots, TestHost.Get<int>(TestHost.Get<Control>(form, "entryPanel"), "unitCount"));

                // The settings' unit (fourth slot) repeats the third; each tap shows the next unit.
                DisplayOptions options = TestHost.Get<DisplayOptions>(form, "configData");
                options.unitName = "Pfund";
                options.unitSymbol = "lb";
                options.unitFactor = "2.20462";
                // ApplySettings carries the changed unit name, symbol and factor into the panel
                // before the taps.
                TestHost.Call(form, "ApplySettings");
                Control unit = TestHost.Get<Control>(TestHost.Get<Control>(form, "entryPanel"), "unitDisplay");
                foreach (string shown in new[] { "Kilogramm kg", "Tonne t", "Pfund lb", "Kilogramm kg" })
                {
                    // OnClick of the display's first child is invoked directly in place of a tap.
                    TestHost.Call(unit.Controls[0], "OnClick", EventArgs.Empty);
                    Assert.Equal(shown, unit.Text);
                }
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void OkTakesTheTareAndCancelClearsIt()
        {
            MainForm form = StartTile("aldebex3");
            try
            {
                Control panel = TestHost.Get<Control>(form, "entryPanel");
                TestHost.Call(form, "Session_WeightReceived", form, new int[] { 100, 120, 90, 110 });
                // OK takes the current 420 kg as tare.
                TestHost.Get<Button>(panel, "btnOk").PerformClick();
                TestHost.Call(form, "Session_WeightReceived", form, new int[] { 150, 170, 90, 110 });
                // The new gross is 150 + 170 + 90 + 110 = 520 kg. Minus the 420 kg tare that gives
                // 100 kg net, which the weight display shows while the badge reads "Netto".
                Assert.Equal("100 kg", Shown(form, "weightDisplay"));
                Assert.Equal("420 kg", Shown(form, "tareDisplay"));
                Assert.Equal("100 kg", Shown(form, "netDisplay"));
                Assert.Equal("520 kg", Shown(form, "grossDisplay"));
                Assert.Equal("Netto", TestHost.Get<StatusBadge>(panel, "statusBadge").Value);
                // Cancel drops the tare, so weight and net fall back to the gross 520 kg and the
                // badge to "Brutto".
                TestHost.Get<Button>(panel, "btnCancel").PerformClick();
                Assert.Equal("520 kg", Shown(form, "weightDisplay"));
                Assert.Equal("0 kg", Shown(form, "tareDisplay"));
                Assert.Equal("520 kg", Shown(form, "netDisplay"));
                Assert.Equal("Brutto", TestHost.Get<StatusBadge>(panel, "statusBadge").Value);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
