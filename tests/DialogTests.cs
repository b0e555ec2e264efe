using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App;
using Xunit;

namespace Galsavik.Tests
{
    public class DialogTests
    {
        [Fact]
        public void CalibrationSucceedsAndFailsWhenStopped()
        {
            // The first click must bring the success text within 8 s with all five counted. A
            // second click starts again, which shows as the button reading "Stopp", and a third
            // stops it, which must end in the failure text.
            SessionTests.Run((form, scales) =>
            {
                TestHost.Call(form, "DoDeferredCalibration");
                CalibrationForm dialog = TestHost.Get<CalibrationForm>(form, "calibrationForm");
                Button button = TestHost.Get<Button>(dialog, "button1");
                Label text = TestHost.Get<Label>(dialog, "label7");
                button.PerformClick();
                Assert.True(TestHost.Pump(() => text.Text == TestHost.Get<string>(dialog, "successMessage"), 8000), text.Text);
                Assert.Equal("5 von 5", TestHost.Get<Label>(dialog, "label4").Text);
                button.PerformClick();
                Assert.True(TestHost.Pump(() => button.Text == "Stopp", 3000));
                button.PerformClick();
                Assert.True(TestHost.Pump(() => text.Text == TestHost.Get<string>(dialog, "failedMessage"), 3000), text.Text);
                dialog.Close();
                // Closing the dialog has to remove its handler from the session's
                // CalibrationSucceeded event, leaving the event field null.
                Assert.Null(TestHost.Get<EventHandler>(TestHost.Get<object>(form, "session"), "CalibrationSucceeded"));
            });
        }

        [Fact]
        public void HelpLinkShowsTheShippedPageAndCloses()
        {
            MainForm form = TestHost.StartMainForm();
            string shown = null;
            // The assertion after the call needs shown to be set, so the link handler returns only
            // after the dialog is closed. The timer stops first, then reads the page text from the
            // browser's first child control and clicks Close.
            Timer timer = new Timer();
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is BrowserDialog && open.Visible)
                    {
                        timer.Stop();
                        shown = TestHost.Get<WebBrowser>(open, "webBrowser").Controls[0].Text;
                        TestHost.Get<Button>(open, "closeButton").PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            TestHost.Call(form, "LinkLabelHelp_LinkClicked", form, null);
            Assert.StartsWith("Hilfe zur Radlastwaage", shown);
            timer.Dispose();
            form.Dispose();
        }

        [Fact]
        public void ConfirmButtonConfirms()
        {
            ConfirmationDialog dialog = new ConfirmationDialog(null, new DisplayOptions());
            dialog.Show();
            TestHost.Get<Button>(dialog, "confirmButton").PerformClick();
            Assert.True(dialog.Confirmed);
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            dialog.Dispose();
        }

        [Fact]
        public void ImageViewerFitsTheImageAndZoomsIn()
        {
            string path = Path.Combine(TestHost.DataHome, "image.png");
            // The fitted zoom for a 2000 x 1000 image is asserted below 1.
            new Bitmap(2000, 1000).Save(path);
            ImageViewerForm viewer = new ImageViewerForm(null, path, "Bild", new DisplayOptions());
            int raised = 0;
            viewer.ZoomChanged += delegate { raised++; };
            viewer.Show();
            float fit = TestHost.Get<float>(viewer, "zoomFactor");
            // The third toolbar item zooms in by a factor of 1.25, and ZoomChanged must have fired
            // twice, counting from before Show. With a fit of 0.4 the expected width would be
            // (int)(2000 * 0.4 * 1.25) = 1000.
            TestHost.Get<ToolStrip>(viewer, "toolStrip").Items[2].PerformClick();
            Assert.True(fit < 1f);
            Assert.Equal(2, raised);
            Assert.Equal((int)(2000 * fit * 1.25f), TestHost.Get<PictureBox>(viewer, "pictureBox").Width);
            viewer.Dispose();
        }
    }
}
