/*
 * Starts the main window with no dongle available. It checks that the refusal is reported as a
 * message and that all eight measuring tiles stay disabled.
 */
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void TheCheckRefusesThroughTheDongleStandInAndTheTilesStayDisabled()
        {
            // The refusal is shown while StartMainForm runs, so clearing first limits the search
            // to messages from this start.
            TestHost.Messages.Clear();
            MainForm form = TestHost.StartMainForm();
            try
            {
                Assert.Contains(TestHost.Messages, m => m.StartsWith("Keine gültige Lizenz: Kein Dongle gefunden (Fehler 1)\nEntwickler-Nr. 43304642"));
                Control menu = TestHost.Get<Control>(form, "tileMenu");
                foreach (string key in new string[] { "dynamic", "axle", "corner", "focus", "live", "ixvivan", "aldebex4", "aldebex3" })
                    Assert.False(menu.Controls[key].Enabled);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
