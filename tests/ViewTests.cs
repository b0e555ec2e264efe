using System;
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class ViewTests
    {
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
                TestHost.Call(view, "ApplySettings");
                Assert.Equal(string.Format("{0:#,##0.0} lb", 1881 * 2.20462), Shown(view, "weightDisplay09"));
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
