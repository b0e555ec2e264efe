/*
 * Starts the main window and checks that only the setup and reports tiles are enabled at startup,
 * and that the window title is set. It then selects tiles to show that setup opens the
 * configuration panel while a disabled tile changes nothing.
 */
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowShowsTheTileMenuWithOnlySetupAndReportsEnabled()
        {
            MainForm form = TestHost.StartMainForm();
            try
            {
                Control menu = TestHost.Get<Control>(form, "tileMenu");
                Assert.True(menu.Controls["setup"].Enabled);
                Assert.True(menu.Controls["reports"].Enabled);
                Assert.False(menu.Controls["live"].Enabled);
                Assert.False(menu.Controls["axle"].Enabled);
                Assert.Equal("GalsaVik Radlastwaage", form.Text);

                ((TileMenu)menu).SelectTile("setup", false, true);
                Assert.True(TestHost.Get<Control>(form, "configPanel").Visible);
                ((TileMenu)menu).SelectTile("live", false, true);
                // Live is disabled, so selecting it leaves the configuration panel in view.
                Assert.False(TestHost.Get<Control>(form, "displayView").Visible);
                Assert.True(TestHost.Get<Control>(form, "configPanel").Visible);
            }
            finally
            {
                // Disposing also closes the session, through the handler the test host attaches.
                form.Dispose();
            }
        }
    }
}
