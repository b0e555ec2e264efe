/*
 * Drives the live, axle and focus views with fixed wheel weights and checks the texts their
 * displays show. Each test starts the form, unlocks licensed functions and picks a tile. It then
 * calls the form's private weight handler by reflection, as if a reading had arrived.
 */
using System;
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// Unlocking comes first: at startup the live and axle tiles are disabled, and selecting
        /// them changes nothing.
        /// </summary>
        private static MainForm Start(string tile)
        {
            MainForm form = TestHost.StartMainForm();
            TestHost.Call(form, "EnableLicensedFunctions");
            ((TileMenu)TestHost.Get<Control>(form, "tileMenu")).SelectTile(tile, false, true);
            return form;
        }

        private static string Shown(object view, string display)
        {
            return TestHost.Get<WeightDisplay>(view, display).Text;
        }

        /// <summary>
        /// Uses the current culture's group separator, so 15830 gives "15,830 kg" under an English
        /// culture.
        /// </summary>
        private static string Kg(int kilograms)
        {
            return string.Format("{0:#,##0} kg", kilograms);
        }

        [Fact]
        public void LiveViewShowsSumsAndSharesInKilogramsAndInPounds()
        {
            MainForm form = Start("live");
            try
            {
                // The order is front-left, front-right, rear-left, rear-right: 512+498 = 1010
                // front, 430+441 = 871 rear, 498+441 = 939 right, 1881 total, and a front share of
                // 1010/1881 = 53.7 %.
                TestHost.Call(form, "Session_WeightReceived", form, new int[] { 512, 498, 430, 441 });
                object view = TestHost.Get<object>(form, "displayView");
                Assert.Equal(Kg(1010), Shown(view, "weightDisplay05"));
                Assert.Equal(Kg(871), Shown(view, "weightDisplay06"));
                Assert.Equal(Kg(939), Shown(view, "weightDisplay08"));
                Assert.Equal(Kg(1881), Shown(view, "weightDisplay09"));
                Assert.Equal(string.Format("{0:0.0} %", 53.7), Shown(view, "weightDisplay10"));

                DisplayOptions settings = TestHost.Get<DisplayOptions>(form, "configData");
                settings.unitSymbol = "lb";
                settings.unitFactor = "2.20462";
                settings.decimals = 1;
                // Re-renders with the new unit: 1881 × 2.20462 ≈ 4146.89, shown with one decimal.
                TestHost.Call(view, "ApplySettings");
                Assert.Equal(string.Format("{0:#,##0.0} lb", 1881 * 2.20462), Shown(view, "weightDisplay09"));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void AxleViewTakesTheAxleCountFromTheWeightsAndSumsThreeAxles()
        {
            MainForm form = Start("axle");
            try
            {
                object view = TestHost.Get<object>(form, "gridView");
                Assert.False(TestHost.Get<bool>(view, "IsReady"));
                // Six values make three axles of two wheels. The axle sums are 6100, 4950 and
                // 4780, the left side is 3000+2500+2400 = 7900 and the right side is
                // 3100+2450+2380 = 7930.
                TestHost.Call(form, "Session_WeightReceived", form, new int[] { 3000, 3100, 2500, 2450, 2400, 2380 });
                WeightDisplay[] sums = TestHost.Get<WeightDisplay[]>(view, "sumDisplays");
                Assert.Equal(3, TestHost.Get<int>(view, "axleCount"));
                Assert.Equal(new[] { Kg(6100), Kg(4950), Kg(4780), Kg(7900), Kg(7930) }, Array.ConvertAll(sums, d => d.Text));
                Assert.Equal(Kg(15830), TestHost.Get<WeightDisplay>(view, "totalDisplay").Text);
                Assert.Equal("Bereit", TestHost.Get<StatusBadge>(view, "statusBadge").Value);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void FocusViewPutsTheCentreOfGravityWhereTheLeverRuleGivesIt()
        {
            MainForm form = Start("focus");
            try
            {
                // Types 2800, Enter, 1600 into the view's key handler, giving the lengths used
                // below.
                object view = TestHost.Get<object>(form, "entryView");
                foreach (char key in "2800\r1600")
                    TestHost.Call(view, "StatusBadge_KeyPress", view, new KeyPressEventArgs(key));
                TestHost.Call(form, "Session_WeightReceived", form, new int[] { 620, 540, 410, 430 });
                // 2800 mm * 840 kg (rear) / 2000 kg = 1176 mm, 1600 mm * 970 kg (right) / 2000 kg = 776 mm
                Assert.Equal("1176 mm", Shown(view, "weightDisplay12"));
                Assert.Equal("776 mm", Shown(view, "weightDisplay13"));
                object image = TestHost.Get<object>(view, "imagePanel");
                // With 400, 400, 600, 600 the rear load becomes 1200 of 2000 kg, so the centre
                // moves to 2800 × 1200 / 2000 = 1680 mm and the marker's top must grow.
                int top = TestHost.Get<int>(image, "selectionTop");
                TestHost.Call(form, "Session_WeightReceived", form, new int[] { 400, 400, 600, 600 });
                Assert.True(TestHost.Get<int>(image, "selectionTop") > top);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
