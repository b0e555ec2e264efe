/*
 * Feeds weight sets straight into the main window's Session_WeightReceived handler and reads back
 * the texts of the measurement views for the corner and dynamic tiles. Texts joins a row's three
 * displays, or the total and both badges, with "|". One string comparison then checks a whole row.
 */
using System;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class MeasurementTests
    {
        private static WeighingMeasurementView Open(MainForm form, string tile)
        {
            TestHost.Call(form, "EnableLicensedFunctions");
            TestHost.Get<TileMenu>(form, "tileMenu").SelectTile(tile, false, true);
            // Only the corner tile uses measurementView; every other tile name reads
            // measurementViewExtended.
            return TestHost.Get<WeighingMeasurementView>(form, tile == "corner" ? "measurementView" : "measurementViewExtended");
        }

        private static void Send(MainForm form, int times, params int[] weights)
        {
            for (int i = 0; i < times; i++)
                TestHost.Call(form, "Session_WeightReceived", form, weights);
        }

        /// <summary>
        /// The texts of a row's three displays; for row -1 the total and the two badges.
        /// </summary>
        private static string Texts(WeighingMeasurementView view, int row)
        {
            if (row < 0)
                return TestHost.Get<WeightDisplay>(view, "weightDisplay").Text + "|" + TestHost.Get<StatusBadge>(view, "statusBadge1").Value + "|" + TestHost.Get<StatusBadge>(view, "statusBadge2").Value;
            EditToolbar toolbar = TestHost.Get<EditToolbar[]>(view, "toolbars")[row];
            return string.Join("|", Array.ConvertAll(new[] { "firstDisplay", "secondDisplay", "thirdDisplay" }, field => TestHost.Get<WeightDisplay>(toolbar, field).Text));
        }

        [Fact]
        public void CornerViewShowsCornersWithAxleSideDiagonalAndTotalSums()
        {
            using (MainForm form = TestHost.StartMainForm())
            {
                WeighingMeasurementView view = Open(form, "corner");
                Send(form, 1, 200, 230, 150, 140);
                // Row 0 holds the first two weights and their sum, 200 + 230 = 430, and row 1 the
                // last two, 150 + 140 = 290.
                Assert.Equal("200 kg|230 kg|430 kg", Texts(view, 0));
                Assert.Equal("150 kg|140 kg|290 kg", Texts(view, 1));
                // The total is 720 kg. The badges pair the first weight with the third, 200 + 150
                // = 350, and the second with the fourth, 230 + 140 = 370.
                Assert.Equal("720 kg|350 kg|370 kg", Texts(view, -1));
                // Clicking a badge switches to the diagonal pairs: 200 + 140 = 340 and 230 + 150 =
                // 380.
                TestHost.Call(view, "StatusBadge_Clicked", null, EventArgs.Empty);
                Assert.Equal("720 kg|340 kg|380 kg", Texts(view, -1));
            }
        }

        [Fact]
        public void DynamicViewShowsTheStableResultAndAnEditedRowIsConfirmedOrCancelled()
        {
            using (MainForm form = TestHost.StartMainForm())
            {
                WeighingMeasurementView view = Open(form, "dynamic");
                Send(form, 1, 50, 50, 40, 40);
                // After one set totalling 180 kg and five totalling 700 kg, the view counts 4 of
                // 5. It shows the range from the lowest to the highest total seen.
                Send(form, 5, 200, 200, 150, 150);
                Assert.Equal("700 kg|4/5|180 kg – 700 kg", Texts(view, -1));
                // A sixth equal set makes the result stable at 700 kg.
                Send(form, 1, 200, 200, 150, 150);
                Assert.StartsWith("700 kg|stabil", Texts(view, -1));
                EditToolbar front = TestHost.Get<EditToolbar[]>(view, "toolbars")[0];
                // While the front row is being edited it follows new weights, 220 + 210 = 430, and
                // Cancel restores the stable 200 + 200 = 400.
                TestHost.Call(front, "PnlEdit_Click", null, EventArgs.Empty);
                Send(form, 1, 220, 210, 0, 0);
                Assert.Equal("220 kg|210 kg|430 kg", Texts(view, 0));
                TestHost.Call(front, "PnlCancel_Click", null, EventArgs.Empty);
                Assert.Equal("200 kg|200 kg|400 kg", Texts(view, 0));
                TestHost.Call(front, "PnlEdit_Click", null, EventArgs.Empty);
                Send(form, 1, 220, 210, 0, 0);
                // A confirmed edit keeps 220 + 210 for the front. Even with all weights at zero
                // afterwards, the total reads 220 + 210 + 150 + 150 = 730 kg.
                TestHost.Call(front, "PnlConfirm_Click", null, EventArgs.Empty);
                Send(form, 1, 0, 0, 0, 0);
                Assert.StartsWith("730 kg|", Texts(view, -1));
            }
        }

        [Fact]
        public void AChangeOfThresholdInFrontRearOrTotalRestartsTheCount()
        {
            using (MainForm form = TestHost.StartMainForm())
            {
                WeighingMeasurementView view = Open(form, "dynamic");
                Send(form, 1, 100, 100, 100, 100);
                // Raising the third weight to 119 moves rear and total by 19 kg, and the count
                // goes on to 1/5.
                Send(form, 1, 100, 100, 119, 100);
                Assert.Contains("|1/5|", Texts(view, -1));
                // Another 20 kg on the third weight restarts the count.
                Send(form, 1, 100, 100, 139, 100);
                Assert.Contains("|0/5|", Texts(view, -1));
                // The total stays at 439 kg, but the front gains 20 kg and the rear loses 20 kg,
                // which also restarts the count.
                Send(form, 1, 120, 100, 119, 100);
                Assert.Contains("|0/5|", Texts(view, -1));
            }
        }
    }
}
