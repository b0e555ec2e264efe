/*
 * Ties the main form's tile menu, views, serial-port session and toolbar together. A tile key goes
 * through ShowView, which records the mode in view, hides every other view, shows the target and
 * calls UpdateLayout. Weights from the session are then sent to the view that matches that mode.
 * Session status, errors and the polling timeout set statusText and ask for a deferred refresh.
 * Settings come from the data folder's file, or the one next to the program, and changes are
 * handed to the views and saved. pollingActive is cleared by the first weights or by the timeout,
 * and IsBusy reads it for the busy panel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// The registry value SelectedPort under this key is written each time a port is picked in
        /// OnPortSelected.
        /// </summary>
        private const string ScalesRegistryKey = "HKEY_CURRENT_USER\\Software\\Weltevia\\ScalesLibrary";
        /// <summary>
        /// Only these tile keys are switched on by EnableLicensedFunctions; "setup", "reports" and
        /// "store" are left as they are.
        /// </summary>
        private static readonly string[] licensedTiles = new string[] { "dynamic", "axle", "corner", "focus", "live", "ixvivan", "aldebex4", "aldebex3" };
        private Translator translator;
        private LicenseChecker licenseChecker;
        internal SessionController session;
        private WeighingToolbar toolbar;
        /// <summary>
        /// The last session message; UpdateStatus puts it on the toolbar when one exists.
        /// </summary>
        private string statusText = "";

        /// <summary>
        /// Reads the settings file, or the default one next to the program before the first start
        /// has copied it.
        /// </summary>
        private void LoadConfiguration()
        {
            // A new DisplayOptions each time, so no value is left over from an earlier load.
            configData = new DisplayOptions();
            xmlConfig = new XmlConfig(Text);
            string path = LayoutHelper.GetConfigFilePath();
            // Reads the data folder's file when it exists; SaveSettings always writes there, so
            // the first save makes the user's own copy.
            xmlConfig.Load(File.Exists(path) ? path : LayoutHelper.GetDefaultConfigFilePath(), configData);
        }

        private void SaveSettings()
        {
            xmlConfig.Save(LayoutHelper.GetConfigFilePath(), configData);
        }

        /// <summary>
        /// Fills the message texts and toolbar captions from the translator, each under its field
        /// name, and translates the controls.
        /// </summary>
        private void TranslateTexts()
        {
            // Reflection over the private instance fields: each string field whose name starts
            // with "text" or "toolbarCaption" is looked up under its own name, with its current
            // value passed along, so renaming such a field changes its translation key.
            foreach (FieldInfo field in typeof(MainForm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(string) && (field.Name.StartsWith("text") || field.Name.StartsWith("toolbarCaption")))
                    field.SetValue(this, translator.GetText(field.Name, (string)field.GetValue(this)));
            }
            translator.Translate(this, true);
        }

        private bool HasArgument(string argument)
        {
            foreach (string arg in commandLineArgs)
            {
                // Prefix match, ignoring case, so an argument "/debug" also matches "/DEBUG:on".
                if (arg.StartsWith(argument, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        private void LogStartup(string caller)
        {
            // Caller name plus the time to the millisecond, for timing the start-up steps.
            Console.WriteLine(string.Format("{0} {1:HH:mm:ss.fff}", caller, DateTime.Now));
        }

        private void EnableLicensedFunctions()
        {
            foreach (string key in licensedTiles)
                tileMenu.SetTileEnabled(key, true);
        }

        private void ApplyDefaultView(string caller)
        {
            LogStartup(caller);
            // The settings go to the views before the default view appears, so it shows the
            // current unit and decimals.
            ApplySettings();
            ShowView(ViewMode.Default, null);
        }

        /// <summary>
        /// Maps a tile key to its view and shows it.
        /// </summary>
        private void TileMenu_TileSelected(object sender, string key)
        {
            switch (key)
            {
                case "live": ShowView(ViewMode.Live, displayView); break;
                case "dynamic": ShowView(ViewMode.Dynamic, measurementViewExtended); break;
                case "corner": ShowView(ViewMode.Corner, measurementView); break;
                case "axle": ShowView(ViewMode.Axle, gridView); break;
                case "focus": ShowView(ViewMode.Focus, entryView); break;
                case "ixvivan": ShowView(ViewMode.Ixvivan, reportView); break;
                case "aldebex4":
                    // Both Aldebex tiles share entryPanel; FillPanel rebuilds it as Standard or
                    // Reduced before it is shown.
                    entryPanel.FillPanel(DisplayMode.Standard);
                    ShowView(ViewMode.Aldebex4, entryPanel);
                    break;
                case "aldebex3":
                    entryPanel.FillPanel(DisplayMode.Reduced);
                    ShowView(ViewMode.Aldebex3, entryPanel);
                    break;
                case "setup": ShowView(ViewMode.Setup, configPanel); break;
                case "reports":
                    // The archive reloads its list on each visit. ShowView keeps the current mode,
                    // so weights go on to the view selected before the archive.
                    archiveView.ApplySettings();
                    ShowView(view, archiveView);
                    break;
                case "store":
                    // Storing needs a report view; the tile stays off until ReportView_Changed
                    // switches it on again.
                    if (reportView != null)
                        reportView.Store();
                    tileMenu.SetTileEnabled("store", false);
                    break;
            }
        }

        private void ShowView(ViewMode mode, Control target)
        {
            view = mode;
            // Every view is listed; null entries (reportView, entryPanel) are skipped, and the
            // target is left visible.
            foreach (Control control in new Control[] { configPanel, gridView, entryView, archiveView, measurementView, measurementViewExtended, displayView, reportView, entryPanel })
            {
                if (control != null && control != target)
                    control.Visible = false;
            }
            if (target != null)
            {
                target.Visible = true;
                target.BringToFront();
            }
            // Runs after BringToFront, so the toolbar, busy panel, help link and buttons are
            // raised above the new view again.
            UpdateLayout();
        }

        private void ConfigPanel_ConfigurationChanged(object sender, EventArgs e)
        {
            ApplySettings();
            // Applied first, then written to the data folder's settings file.
            SaveSettings();
        }

        /// <summary>
        /// Hands the settings (unit, decimals) to the views.
        /// </summary>
        private void ApplySettings()
        {
            gridView.ApplySettings();
            entryView.ApplySettings();
            measurementView.ApplySettings();
            measurementViewExtended.ApplySettings();
            displayView.ApplySettings();
            if (reportView != null)
                reportView.ApplySettings();
            if (entryPanel != null)
                entryPanel.ApplySettings();
        }

        private void ReportView_Changed(object sender, EventArgs e)
        {
            tileMenu.SetTileEnabled("store", true);
        }

        private void Session_WeightReceived(object sender, int[] weights)
        {
            // The first weights end the wait that IsBusy reports.
            pollingActive = false;
            // Modes without a case here, such as Default or Setup, drop the weights.
            switch (view)
            {
                case ViewMode.Live: displayView.SetWeights(weights); break;
                case ViewMode.Dynamic: measurementViewExtended.SetWeights(weights); break;
                case ViewMode.Corner: measurementView.SetWeights(weights); break;
                case ViewMode.Axle: gridView.SetWeights(weights); break;
                case ViewMode.Focus: entryView.SetWeights(weights); break;
                case ViewMode.Ixvivan: reportView.SetWeights(weights); break;
                case ViewMode.Aldebex4:
                case ViewMode.Aldebex3: entryPanel.SetWeights(weights); break;
            }
        }

        private void Session_StatusChanged(object sender, string portName, bool connected)
        {
            // textMessage1 to textMessage5 are filled by TranslateTexts through reflection.
            statusText = (connected ? textMessage1 : textMessage2) + " " + portName;
            RefreshDeferred();
        }

        private void Session_ErrorOccurred(object sender, string message)
        {
            statusText = textMessage3 + " " + message;
            RefreshDeferred();
        }

        private void OnPollingTimeout()
        {
            pollingActive = false;
            statusText = textMessage4;
            RefreshDeferred();
        }

        private void UpdateStatus()
        {
            if (toolbar != null)
                toolbar.SetStatus(statusText);
        }

        private void DoDeferredRefresh()
        {
            UpdateLayout();
        }

        private async void OnPortSelected(object sender, string portName)
        {
            // Lets the event that reported the port finish before the session is torn down.
            await Task.Yield();
            if (calibrationForm != null)
                calibrationForm.Close();
            selectedPort = portName;
            // Cleared before the old session goes, so a later SetPortFinderRun(false) sees no
            // change and does not reopen the earlier port.
            portFinderRun = false;
            Registry.SetValue(ScalesRegistryKey, "SelectedPort", portName);
            // The old session is disposed before the display starts a new one on the chosen port.
            await DisposeSession();
            await InitializeDisplay(true);
            UpdateLayout();
        }

        /// <summary>
        /// While the setup panel searches or configures ports (portFinderRun), the session lets go
        /// of its port; afterwards it takes it up again, unless a port chosen meanwhile has
        /// opened a new session.
        /// </summary>
        internal async Task SetPortFinderRun(bool run)
        {
            // Nothing to do without a session or when the state is unchanged, so repeated calls
            // are harmless.
            if (session == null || portFinderRun == run)
                return;
            portFinderRun = run;
            if (run)
                await session.CloseAsync();
            else
                await session.OpenAsync(selectedPort, true);
        }

        /// <summary>
        /// Waiting for the first weights after the port was opened.
        /// </summary>
        private bool IsBusy()
        {
            return pollingActive;
        }

        private void RefreshBusyPanel(bool busy)
        {
            // Shown only when requested and while still waiting for the first weights.
            busyShown = busy && IsBusy();
            labelBusy.Text = textMessage5;
            panelBusy.Visible = busyShown;
        }

        private void Toolbar_ModeChanged(object sender, ToolbarKind kind)
        {
            UpdateLayout();
        }

        private void Toolbar_SizeChanged(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        private void Toolbar_CommandRequested(object sender, string command)
        {
            switch (command)
            {
                // Commands from the toolbar; any other string is ignored.
                case "taskmanager": TaskManagerDeferred(); break;
                case "networks": NetworkListDeferred(); break;
                case "calibrate": CalibrationDeferred(); break;
            }
        }

        private void DoDeferredTaskManager()
        {
            StartTaskManager();
        }

        private void DoDeferredNetworkList()
        {
            StartNetworkList();
        }

        private void DoDeferredCalibration()
        {
            // A new form only when none exists or the last one was closed, since closing a
            // modeless form disposes it.
            if (calibrationForm == null || calibrationForm.IsDisposed)
            {
                MainForm terminal = this;
                calibrationForm = new CalibrationForm(ref terminal, ref translator);
            }
            calibrationForm.Show(this);
        }

        private void UpdateLayout()
        {
            // Below touchWidth the tab for the menu appears; when wide again the menu is forced
            // visible, even if the tab had hidden it.
            bool narrow = ClientSize.Width < touchWidth;
            panelTabSwitcher.Visible = narrow;
            if (!narrow)
                tileMenu.Visible = true;
            int top = toolbar != null ? toolbar.Height : 0;
            // The views end above the help link, so that it covers none of their buttons.
            Padding = new Padding(0, top, 0, linkLabelHelp.Height + 16);
            if (toolbar != null)
            {
                toolbar.SetBounds(0, 0, ClientSize.Width, top);
                toolbar.BringToFront();
            }
            // Centres the busy panel: a 1280 x 800 client area and a 320 x 80 panel place it at
            // (480, 360).
            panelBusy.Location = new Point((ClientSize.Width - panelBusy.Width) / 2, (ClientSize.Height - panelBusy.Height) / 2);
            panelBusy.BringToFront();
            // Keeps the help link 12 pixels from the right edge and 8 from the bottom.
            linkLabelHelp.Location = new Point(ClientSize.Width - linkLabelHelp.Width - 12, ClientSize.Height - linkLabelHelp.Height - 8);
            linkLabelHelp.BringToFront();
            // Raised last so these buttons stay on top; null buttons are skipped.
            foreach (Control button in new Control[] { btnShutdown, btnRestart, btnTeamViewer })
            {
                if (button != null)
                    button.BringToFront();
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        private void PanelTabSwitcher_Click(object sender, EventArgs e)
        {
            tileMenu.Visible = !tileMenu.Visible;
            // The arrow shows which way the next click moves the menu.
            labelTab.Text = tileMenu.Visible ? "«" : "»";
        }

        private void EnterFullScreen()
        {
            // The state is kept first; switching to Normal before removing the border lets the
            // bounds cover the whole screen the form is on.
            myWindowState = WindowState;
            WindowState = FormWindowState.Normal;
            FormBorderStyle = FormBorderStyle.None;
            Bounds = Screen.FromControl(this).Bounds;
        }

        /// <summary>
        /// Counts the seconds the program runs; stops once it is closing.
        /// </summary>
        private void CheckExitTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            checkExitCounter++;
            if (cycleStatus == 1)
                checkExitTimer.Stop();
        }

        private void SetAllSetup(bool enabled, bool keepToolbar, bool keepViews)
        {
            tileMenu.Enabled = enabled;
            if (toolbar != null)
                toolbar.Enabled = enabled || keepToolbar;
        }

        /// <summary>
        /// Asks for the password before closing; true when the one of the settings is entered.
        /// </summary>
        private bool PasswordForm()
        {
            // The dialog is disposed on leaving the block, also after the return.
            using (Form dialog = new Form())
            {
                TextBox input = new TextBox();
                Button ok = new Button();
                input.UseSystemPasswordChar = true;
                input.SetBounds(12, 12, 200, 24);
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(222, 10, 75, 26);
                dialog.Text = "Passwort";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ClientSize = new Size(309, 48);
                dialog.AcceptButton = ok;
                dialog.Controls.Add(input);
                dialog.Controls.Add(ok);
                // True only for OK (the button or Enter through AcceptButton) and an exact,
                // case-sensitive match; closing the dialog gives false.
                return dialog.ShowDialog(this) == DialogResult.OK && input.Text == configData.exitPassword;
            }
        }

        private void BtnShutdown_Click(object sender, EventArgs e)
        {
            // shutdown.exe arguments: /s powers off, /r restarts, /t 0 means no delay.
            StartShutdown("/s /t 0");
        }

        private void BtnRestart_Click(object sender, EventArgs e)
        {
            StartShutdown("/r /t 0");
        }

        private async void StartShutdown(string arguments)
        {
            ExternalProcessLauncher psi = new ExternalProcessLauncher();
            psi.FileName = "shutdown.exe";
            psi.Name = "Shutdown";
            psi.Arguments = arguments;
            psi.Owner = this;

            await psi.StartAsync();

            // Started is read only after the launch has been awaited.
            if (!psi.Started)
                MessageBox.Show("shutdown.exe konnte nicht gestartet werden!");
        }

        private void BtnTeamViewer_Click(object sender, EventArgs e)
        {
            StartTeamViewer();
        }

        private void LinkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Modal help dialog, given the translator's language, the link's text and the
            // settings.
            new BrowserDialog(translator.Language, linkLabelHelp.Text, configData).ShowDialog(this);
        }
    }
}
