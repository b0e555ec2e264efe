/*
 * MainForm is the main window of a weighing application. The constructor loads the configuration
 * and translations and creates every content view hidden and docked to fill the form.
 * MainForm_Load builds the tile menu from configuration flags, reads command-line switches, places
 * the system buttons, opens the weighing session and toolbar, checks the license, sets the window
 * mode and starts the exit-check timer. On close the form may ask for a password or a save, then
 * sets cycleStatus to 1 so the async loops stop, and tears down the session. InitializeDisplay and
 * DisposeSession form a pair: the first creates `session` and `toolbar` and subscribes their
 * events, and the second unsubscribes them and sets both to null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private Point startDragPosition;        
        private Size mouseClickDist;
        private const int tabEpsilon = 32;
        private const int tabWidth = 16;
        private const int tabHeight = 8;
        private const int btnHeight = 58;
        private const int iconSize = 64;
        private const int touchWidth = 750;
        private int currentTab;
        private string headerPath = "", headerFile = "";
        private int selectPort = -1;
        private int selectedIndex = -1;
        private string selectedPort = "";
        private int viewIndex;
        private ViewMode view;
        private bool pollingActive;
        private bool busyShown;
        FormWindowState myWindowState;
        private string[] commandLineArgs;
        string language = "de-de";
        string testDataESC = "";
        /// <summary>
        /// Marked volatile because the async loops read it after each await while the closing
        /// handler writes it, so each check sees the latest value.
        /// </summary>
        volatile int cycleStatus; //0 - running, 1 - exit
        /// <summary>
        /// Derived in MainForm_Load as fullScreenMode &amp;&amp; systemMode; when true, a
        /// user-initiated close is always cancelled.
        /// </summary>
        private bool lockedMode;
        private bool systemMode;
        private bool shutdownMode;
        private bool restartMode;
        private bool fullScreenMode = true;
        private DesignButton btnShutdown;
        private DesignButton btnRestart;
        private DesignButton btnTeamViewer;
        private string textSaveSettings = "";
        private string textMessage1 = "";
        private string textMessage2 = "";
        private string textMessage3 = "";
        private string textMessage4 = "";
        private string textMessage5 = "";
        private string textMessage6 = "";
        private string textMessage7 = "";
        private string textMessage8 = "";
        private string textMessage9 = "";
        private string textMessage10 = "";
        private string textMessage11 = "";
        private string textMessage12 = "";
        private string textMessage13 = "";
        private string textMessage14 = "";
        private string textFocusLine2 = "";
        private string textMessage15 = "";
        private string textFocusLine3 = "";
        private string textMessage16 = "";
        private string textMessage17 = "";
        private string textFileNotFound = "";
        private string textLicenseError = "";
        private string textLicenseHint = "";
        private string toolbarCaption1 = "";
        private string toolbarCaption2 = "";
        private string toolbarCaption3 = "";
        private string toolbarCaption4 = "";
        private string toolbarCaption5 = "";
        private string toolbarCaption6 = "";
        private string toolbarCaption7 = "";
        private ChannelConfigPanel configPanel;
        private WeightGridView gridView;
        private WeightEntryView entryView;
        private ReportArchiveView archiveView;
        private WeighingMeasurementView measurementView;
        private WeighingMeasurementView measurementViewExtended;
        private WeightDisplayView displayView;
        private WeighingReportView reportView;
        private WeightEntryPanel entryPanel;
        private Bitmap saveIcon;
        private Font toolbarFont;
        private Font toolbarSmallFont;
        private DisplayOptions configData;
        private StatusBarControl statusBar;
        private bool initialShow;
        /// <summary>
        /// System.Timers timers raise Elapsed on a thread-pool thread unless a SynchronizingObject
        /// is set, so their handlers must marshal to the UI thread before touching controls.
        /// </summary>
        private System.Timers.Timer tabSpecsTimer = new System.Timers.Timer(2500d);
        /// <summary>
        /// Started at the end of MainForm_Load, after the session, license check and window mode
        /// are set up, so its first tick sees a fully initialised form.
        /// </summary>
        private System.Timers.Timer checkExitTimer = new System.Timers.Timer(1000d);
        private XmlConfig xmlConfig;
        private bool blocked;
        private System.Timers.Timer hourGlassTimer = new System.Timers.Timer(5000d);
        /// <summary>
        /// Read by InitializeDisplay: the session's second constructor flag can be true only while
        /// this is 0.
        /// </summary>
        private int checkExitCounter;
        private bool presenterMode;
        private bool portFinderRun;
        private bool teamViewerMode;
        private CalibrationForm calibrationForm;
        private IContainer components;
        private TileMenu tileMenu;
        private Label labelTab;
        private Panel panelTabSwitcher;
        private PictureBox pictureBoxH;
        private PictureBox pictureBoxV;
        private Label labelVerticalText;
        private Panel panelBusy;
        private Label labelBusy;
        private LinkLabel linkLabelHelp;

        public MainForm()
        {
            // The designer controls must exist before LoadConfiguration, because later steps use
            // tileMenu, panelBusy and similar fields.
            InitializeComponent();
            // Fills configData, which every later step and every view constructor reads, so it
            // must stay first after InitializeComponent.
            LoadConfiguration();
            LayoutHelper.SetResourcesFolder(configData.resourcesFolder);
            // Builds the window icon from an embedded bitmap through a native icon handle.
            Icon = Icon.FromHandle(new Bitmap(ImageResources.car1).GetHicon());
            // Keeps the previous saveIcon when the configuration supplies none.
            if (configData.iconSave != null)
            {
                saveIcon = configData.iconSave;
            }
            Text = configData.filterText;

            // The translator has to exist, and TranslateTexts has to run, before any view is
            // built, because each view receives this translator instance.
            translator = new Translator(LayoutHelper.GetProgramDirectory() + "galsavik.translate.xml", false, false);
            TranslateTexts();

            configPanel = new ChannelConfigPanel(translator, this, configData);
            // The panel's configuration request goes to OnPortSelected, the same handler the
            // toolbar's PortSelected event uses, so both routes select a port the same way.
            configPanel.ConfigRequested += new ChannelConfigPanel.PortNameEventHandler(OnPortSelected);
            configPanel.ConfigurationChanged += new EventHandler(ConfigPanel_ConfigurationChanged);
            // Each view is added hidden and set to DockStyle.Fill, so all of them occupy the same
            // client area and only visibility decides which one shows.
            configPanel.Visible = false;
            configPanel.Initialize();
            Controls.Add(configPanel);
            configPanel.Dock = DockStyle.Fill;

            gridView = new WeightGridView(translator, this, configData);
            gridView.Visible = false;
            Controls.Add(gridView);
            gridView.Dock = DockStyle.Fill;

            entryView = new WeightEntryView(translator, this, configData);
            entryView.Visible = false;
            Controls.Add(entryView);
            entryView.Dock = DockStyle.Fill;

            archiveView = new ReportArchiveView(translator, this, configData);
            archiveView.Visible = false;
            Controls.Add(archiveView);
            archiveView.Dock = DockStyle.Fill;

            measurementView = new WeighingMeasurementView(translator, this, false, configData);
            measurementView.Visible = false;
            Controls.Add(measurementView);
            measurementView.Dock = DockStyle.Fill;

            measurementViewExtended = new WeighingMeasurementView(translator, this, true, configData);
            measurementViewExtended.Visible = false;
            Controls.Add(measurementViewExtended);
            measurementViewExtended.Dock = DockStyle.Fill;

            displayView = new WeightDisplayView(translator, this, configData);
            displayView.Visible = false;
            Controls.Add(displayView);
            displayView.Dock = DockStyle.Fill;

            // reportView is only created when IsIxvivanEnabled() is true, so it stays null
            // otherwise and any use of it must check for null first.
            if (configData.IsIxvivanEnabled())
            {
                reportView = new WeighingReportView(translator, this, configData);
                reportView.Visible = false;
                Controls.Add(reportView);
                reportView.Dock = DockStyle.Fill;
                reportView.Changed += new EventHandler(ReportView_Changed);
            }

            // entryPanel exists only when enableFlag05 is set and is null otherwise.
            if (configData.enableFlag05)
            {
                entryPanel = new WeightEntryPanel(translator, this, configData);
                entryPanel.Visible = false;
                Controls.Add(entryPanel);
                entryPanel.Dock = DockStyle.Fill;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows a wait cursor, waits LayoutHelper.StartupDelay without blocking the UI thread,
        /// applies the default view, and then selects the first tile allowed by the flags. The
        /// order is live (enableFlag07), then ixvivan (enableFlag06), then aldebex3 (enableFlag05).
        /// If none of these flags is set, no tile is selected. Because the method is async void,
        /// the caller continues as soon as the delay starts.
        /// </summary>
        private async void ShowDefaultView(object sender, EventArgs e)
        {
            Console.WriteLine(string.Format("Setup1_ShowDefaultView {0}", sender));
            Cursor = Cursors.WaitCursor;

            await Task.Delay(LayoutHelper.StartupDelay);

            ApplyDefaultView("Setup1_ShowDefaultView");
            if (configData.enableFlag07)
            {
                tileMenu.SelectTile("live", false, true);
            }
            else if (!configData.enableFlag07 && configData.enableFlag06)
            {
                tileMenu.SelectTile("ixvivan", false, true);
            }
            else if (!configData.enableFlag07 && configData.enableFlag05)
            {
                tileMenu.SelectTile("aldebex3", false, true);
            }
            Cursor = Cursors.Default;
        }

        private async void MainForm_Load(object sender, EventArgs e)
        {
            // Empties the shared temp folder under CommonApplicationData at every start. A failure
            // only shows a message box, and loading carries on.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"GalsaVik\temp");
            try
            {
                if (Directory.Exists(dir))
                {
                    foreach (var file in Directory.EnumerateFiles(dir))
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error cleanup temp folder " + dir + ": " + ex.ToString());
            }

            // Each HasArgument call below reads from this array, so it must be filled first.
            commandLineArgs = Environment.GetCommandLineArgs();
            fullScreenMode = HasArgument("");
            systemMode = HasArgument("/system");
            shutdownMode = HasArgument("/shutdown");
            restartMode = HasArgument("/restart") || HasArgument("/reboot");
            VirtualKeys.Enabled = HasArgument("/vkeys");
            presenterMode = HasArgument("/presenter");
            teamViewerMode = HasArgument("/teamviewer");
            // The button needs two things, the /teamviewer switch and a positive
            // IsTeamViewerAvailable check. If the check fails, the switch is ignored.
            if (teamViewerMode)
            {
                var launcher = new ExternalProcessLauncher();
                teamViewerMode = teamViewerMode && launcher.IsTeamViewerAvailable();
            }
            lockedMode = fullScreenMode && systemMode;

            // Every tile added below takes the colours and the borderless style set here, so these
            // two calls must come before any AddTile.
            tileMenu.SetColors(configData.activeLayout.MenuBackColor, configData.activeLayout.MenuBorderColor, configData.activeLayout.MenuForeColor,
                               configData.activeLayout.MenuBorderColor, configData.activeLayout.MenuHoverColor, configData.activeLayout.MenuBorderColor,
                               configData.activeLayout.MenuPressedColor);
            tileMenu.SetTileStyle(new Padding(0, 0, 0, 0), ButtonBorderStyle.None, false);

            if (configData.enableFlag19)
            {
                // The store tile starts disabled, and this method never enables it.
                tileMenu.AddTile(TileKind.Button, DockStyle.Bottom, "store", "Speichern...", "", "", 48, false, false, false);
                tileMenu.SetTileImages("store", ImageResources.save_inactive, ImageResources.save_active);
                tileMenu.SetTileEnabled("store", false);

                tileMenu.AddTile(TileKind.Button, DockStyle.Bottom, "reports", "Prüfberichte", "", "", 48, false, false, false);
                tileMenu.SetTileImages("reports", ImageResources.report_inactive, ImageResources.report_active);
            }

            tileMenu.AddTile(TileKind.Button, DockStyle.Bottom, "setup", "Einstellungen", "", "", 48, false, false, false);
            tileMenu.SetTileImages("setup", ImageResources.tool_inactive, ImageResources.tool_active);

            // The logo tile is framed by two spacers whose heights come from marginTop and
            // marginLeft. When a logo back colour is set, the tile is 10 pixels taller and drawn
            // with a Fixed3D border.
            if (configData.iconDefault != null)
            {
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Bottom, configData.marginTop, "MIB_bottom_spacer");

                Size size1;
                if (configData.activeLayout.LogoBackColor == Color.Empty)
                {
                    size1 = new Size(configData.iconDefault.Width, configData.iconDefault.Height);
                    tileMenu.AddTile(TileKind.Image, DockStyle.Bottom, configData.iconDefault.Height, configData.iconDefault, size1);
                }
                else
                {
                    size1 = new Size(configData.iconDefault.Width, configData.iconDefault.Height);
                    tileMenu.AddTile(TileKind.Image, DockStyle.Bottom, configData.iconDefault.Height + 10, configData.iconDefault, size1,
                                     configData.activeLayout.LogoBackColor, BorderStyle.Fixed3D);
                }

                tileMenu.AddTile(TileKind.Spacer, DockStyle.Bottom, configData.marginLeft, "MIB_top_spacer");
            }

            ((DesignControlBase)tileMenu.AddTile(TileKind.Label, DockStyle.Bottom, "version", "Version " + configData.searchText, "", "", 32, false, true, false))
                .SetTextStyle(LayoutHelper.CreateFont(LayoutHelper.GetDefaultFontSize(), FontStyle.Regular), ContentAlignment.MiddleCenter, 0);

            // Each mode tile below is added disabled and followed by an 8-pixel spacer.
            // MainForm_Load never re-enables any of them.
            if (configData.enableFlag11)
            {
                tileMenu.AddTile(TileKind.Button, DockStyle.Top, "dynamic", "Dynamisch", "", "", 48, false, false, false);
                tileMenu.SetTileImages("dynamic", ImageResources.dyn_inactive, ImageResources.dyn_active);
                tileMenu.SetTileEnabled("dynamic", false);
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, 8, "spacer_dynamic");
            }

            if (configData.enableFlag10)
            {
                tileMenu.AddTile(TileKind.Button, DockStyle.Top, "axle", "Achsverwiegung", "", "", 48, false, false, false);
                tileMenu.SetTileImages("axle", ImageResources.axle_inactive, ImageResources.axle_active);
                tileMenu.SetTileEnabled("axle", false);
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, 8, "spacer_axle");
            }

            if (configData.enableFlag09)
            {
                tileMenu.AddTile(TileKind.Button, DockStyle.Top, "corner", "Corner", "", "", 48, false, false, false);
                tileMenu.SetTileImages("corner", ImageResources.corner_balance_inactive, ImageResources.corner_balance_active);
                tileMenu.SetTileEnabled("corner", false);
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, 8, "spacer_corner");
            }

            if (configData.enableFlag08)
            {
                tileMenu.AddTile(TileKind.Button, DockStyle.Top, "focus", "Schwerpunkt", textFocusLine2, textFocusLine3, 48, false, false, false);
                tileMenu.SetTileImages("focus", ImageResources.focus_inactive, ImageResources.focus_active);
                tileMenu.SetTileEnabled("focus", false);
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, 8, "spacer_focus");
            }

            if (configData.enableFlag07)
            {
                tileMenu.AddTile(TileKind.Button, DockStyle.Top, "live", "Live-Wiegung", "", "", 48, false, false, false);
                tileMenu.SetTileImages("live", ImageResources.live_inactive, ImageResources.live_active);
                tileMenu.SetTileEnabled("live", false);
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, 8, "spacer_live");
            }

            if (configData.IsIxvivanEnabled())
            {
                tileMenu.AddTile(TileKind.Button, DockStyle.Top, "ixvivan", "IXVIVAN", "", "", 48, false, false, false);
                tileMenu.SetTileImages("ixvivan", ImageResources.bmw_inactive, ImageResources.bmw_active);
                tileMenu.SetTileEnabled("ixvivan", false);
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, 8, "spacer_ixvivan");
            }

            // With enableFlag05, two tiles are added, aldebex4 and aldebex3, each with its own
            // spacer.
            if (configData.enableFlag05)
            {
                tileMenu.AddTile(TileKind.Button, DockStyle.Top, "aldebex4", "ALDEBEX-4", "", "", 48, false, false, false);
                tileMenu.SetTileImages("aldebex4", ImageResources.filter_4_inactive, ImageResources.filter_4_active);
                tileMenu.SetTileEnabled("aldebex4", false);
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, 8, "spacer_aldebex4");

                tileMenu.AddTile(TileKind.Button, DockStyle.Top, "aldebex3", "ALDEBEX-3", "", "", 48, false, false, false);
                tileMenu.SetTileImages("aldebex3", ImageResources.filter_3_inactive, ImageResources.filter_3_active);
                tileMenu.SetTileEnabled("aldebex3", false);
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, 8, "spacer_aldebex3");
            }

            // A zero or negative itemHeight, itemWidth or spacing skips the matching spacer or
            // colour strip.
            if (configData.itemHeight > 0)
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, configData.itemHeight, "MenuLogoTop_SpacerAfter");

            if (configData.iconExit != null)
            {
                var size = new Size(configData.iconExit.Width, configData.iconExit.Height);
                tileMenu.AddTile(TileKind.Image, DockStyle.Top, configData.iconExit.Height, configData.iconExit, size);
            }

            if (configData.itemWidth > 0)
                tileMenu.AddTile(TileKind.Spacer, DockStyle.Top, configData.itemWidth, "MenuLogoTop_SpacerBefore");

            // With spacing set, an image tile with no bitmap and zero size becomes a strip of
            // accentColor, spacing pixels high.
            if (configData.spacing > 0)
                tileMenu.AddTile(TileKind.Image, DockStyle.Top, configData.spacing, (Bitmap)null, new Size(0, 0), configData.accentColor, BorderStyle.None);

            // The system buttons are laid out right to left from this start point, one iconSize
            // (64) apart. With a form width of 1280, shutdown sits at X = 1280 - 90 - 25 - 64 =
            // 1101, restart at 1037, and the next button at 973. Each button is 60 wide, which
            // leaves a 4-pixel gap. Width is read at load time, before the window is maximised or
            // put into full screen.
            int X = Width - 90 - 25 - iconSize;
            int Y = 24;

            // The /system switch shows both the shutdown and restart buttons, while /shutdown or
            // /restart alone shows just one.
            if (systemMode || shutdownMode)
            {
                btnShutdown = new DesignButton("", "", "", "");
                btnShutdown.Size = new Size(60, 44);
                btnShutdown.AddClickHandler(new EventHandler(BtnShutdown_Click));
                btnShutdown.Cursor = Cursors.Hand;
                btnShutdown.SetBorder(ButtonBorderStyle.None, Padding.Empty);
                btnShutdown.SetColors(ThemeColors.ButtonBack, ThemeColors.ButtonBorder, ThemeColors.ButtonHighlight, ThemeColors.ButtonBorder,
                                      ThemeColors.ButtonHighlight, ThemeColors.ButtonBorder, ThemeColors.ButtonHighlight);
                btnShutdown.Location = new Point(X, Y);
                btnShutdown.BorderStyle = BorderStyle.FixedSingle;
                btnShutdown.Visible = true;
                btnShutdown.SetImages(ImageResources.shutdown, ImageResources.shutdown);
                this.Controls.Add(btnShutdown);
                X -= iconSize;
            }

            if (systemMode || restartMode)
            {
                btnRestart = new DesignButton("", "", "", "");
                btnRestart.BorderStyle = BorderStyle.FixedSingle;
                btnRestart.Size = new Size(60, 44);
                btnRestart.AddClickHandler(new EventHandler(BtnRestart_Click));
                btnRestart.Cursor = Cursors.Hand;
                btnRestart.SetBorder(ButtonBorderStyle.None, Padding.Empty);
                btnRestart.SetColors(ThemeColors.ButtonBack, ThemeColors.ButtonBorder, ThemeColors.ButtonHighlight, ThemeColors.ButtonBorder,
                                     ThemeColors.ButtonHighlight, ThemeColors.ButtonBorder, ThemeColors.ButtonHighlight);
                btnRestart.Location = new Point(X, Y);
                btnRestart.Visible = true;
                btnRestart.SetImages(ImageResources.reboot, ImageResources.reboot);
                this.Controls.Add(btnRestart);
                // X is shifted only after a button is placed, so a missing button leaves no gap.
                // The remote-support button, placed last, does not shift X.
                X -= iconSize;
            }

            if (teamViewerMode)
            {
                btnTeamViewer = new DesignButton("", "", "", "");
                btnTeamViewer.BorderStyle = BorderStyle.FixedSingle;
                btnTeamViewer.Size = new Size(60, 44);
                btnTeamViewer.AddClickHandler(new EventHandler(BtnTeamViewer_Click));
                btnTeamViewer.Cursor = Cursors.Hand;
                btnTeamViewer.SetBorder(ButtonBorderStyle.None, Padding.Empty);
                // Unlike the system buttons, this one is coloured from the active layout, with the
                // last three colours left empty.
                btnTeamViewer.SetColors(configData.activeLayout.ButtonBackColor, configData.activeLayout.ButtonBorderColor,
                                        configData.activeLayout.ButtonForeColor, configData.activeLayout.ButtonHoverColor,
                                        Color.Empty, Color.Empty, Color.Empty);
                btnTeamViewer.Location = new Point(X, Y);
                btnTeamViewer.Visible = true;
                btnTeamViewer.SetImages(ImageResources.teamviewer, ImageResources.teamviewer);
                this.Controls.Add(btnTeamViewer);
            }

            // The system buttons were just added on top, so these two controls are raised above
            // them again.
            pictureBoxH.BringToFront();
            labelVerticalText.BringToFront();

            UpdateLayout();
            LogStartup("Form1_Load");

            // Registry.GetValue returns null when the key is missing, and the default
            // AutomaticPort when only the value is missing. The as-cast also yields null for a
            // non-string value, and in that case selectedPort keeps its previous value.
            string port = Registry.GetValue(ScalesRegistryKey, "SelectedPort", SessionController.AutomaticPort) as string;
            if (port != null)
            {
                selectedPort = port;
            }

            // The session is opened and the toolbar created before the configuration file check
            // and the license check, so a missing file or a failed license does not stop the
            // connection.
            await InitializeDisplay(true);

            // Copies the default configuration file into place only when the working file is
            // absent, so an existing file is never overwritten.
            if (!File.Exists(LayoutHelper.GetConfigFilePath()))
            {
                if (File.Exists(LayoutHelper.GetDefaultConfigFilePath()))
                {
                    File.Copy(LayoutHelper.GetDefaultConfigFilePath(), LayoutHelper.GetConfigFilePath());
                }
            }

            // A still-missing file is only reported. The license check below runs on the same path
            // either way.
            if (!File.Exists(LayoutHelper.GetConfigFilePath()))
            {
                MessageBox.Show(textFileNotFound + " " + LayoutHelper.GetConfigFilePath() + "!");
            }

            licenseChecker = new LicenseChecker();
            // Licensed functions are enabled only on successful validation. On failure the user
            // sees the status and details, and the form keeps running without them.
            if (licenseChecker.Validate(LayoutHelper.GetConfigFilePath(), ""))
            {
                EnableLicensedFunctions();
            }
            else
            {
                MessageBox.Show(string.Concat(new object[]
                {
                    textLicenseError,
                    licenseChecker.GetStatusText(),
                    "\n",
                    licenseChecker.GetDetails(),
                    "\n",
                    textLicenseHint
                }));
            }

            if (fullScreenMode)
            {
                EnterFullScreen();
            }
            else
            {
                WindowState = FormWindowState.Maximized;
            }

            // The handler is attached before Start so the first tick is not missed.
            checkExitTimer.Elapsed += new ElapsedEventHandler(CheckExitTimer_Elapsed);
            checkExitTimer.Start();
        }

        /// <summary>
        /// Awaiting a short delay lets the current event handler return first. The deferred work
        /// then runs through Invoke on the UI thread. The two methods below follow the same
        /// pattern.
        /// </summary>
        private async void TaskManagerDeferred()
        {
            await Task.Delay(1);
            Invoke(new Action(DoDeferredTaskManager));
        }

        private async void NetworkListDeferred()
        {
            await Task.Delay(1);
            Invoke(new Action(DoDeferredNetworkList));
        }

        private async void CalibrationDeferred()
        {
            await Task.Delay(1);
            Invoke(new Action(DoDeferredCalibration));
        }

        /// <summary>
        /// Every path that cancels the close sets e.Cancel before the first await. Once
        /// DisposeSession is awaited, the close has already gone ahead, so any new cancellation
        /// must stay above it.
        /// </summary>
        private async void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes by Task Manager or by Windows shutdown, and closes while `blocked` is set,
            // skip the password, lock and save prompts and go straight to teardown.
            if (e.CloseReason != CloseReason.TaskManagerClosing)
            {
                if (e.CloseReason != CloseReason.WindowsShutDown && !blocked)
                {
                    // With showAxes off, no password is asked. With it on, PasswordForm() must
                    // succeed before the close can continue.
                    if (!configData.showAxes || (configData.showAxes && PasswordForm()))
                    {
                        if (lockedMode)
                        {
                            e.Cancel = true;
                            return;
                        }
                        // The save prompt only appears when the configuration panel is hidden, and
                        // the setup is disabled while it shows. Only Yes saves and continues. No
                        // or Cancel re-enables the setup and keeps the window open. If the panel
                        // is visible, the form closes without a prompt and without saving.
                        if (!configPanel.Visible)
                        {
                            SetAllSetup(false, false, false);

                            DialogResult myResult = MessageBox.Show(textSaveSettings, configData.filterText, MessageBoxButtons.YesNoCancel);

                            if (myResult == DialogResult.No || myResult == DialogResult.Cancel)
                            {
                                SetAllSetup(true, false, false);
                                e.Cancel = true;
                                return;
                            }
                            SaveSettings();
                        }
                    }
                    else
                    {
                        // A refused password keeps the window open.
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Setting 1 stops RunBusyLoop and RefreshDeferred at their next check. DoEvents lets
            // pending messages run and see the flag before teardown starts.
            cycleStatus = 1;
            Application.DoEvents();

            // These removals run again inside DisposeSession. Removing a handler that is not
            // attached does nothing, so the repeat is harmless.
            if (session != null)
            {
                session.WeightReceived -= new SessionController.WeightReceivedHandler(Session_WeightReceived);
                session.StatusChanged -= new SessionController.StatusChangedHandler(Session_StatusChanged);
                session.ErrorOccurred -= new SessionController.ErrorOccurredHandler(Session_ErrorOccurred);
            }

            if (toolbar != null)
            {
                toolbar.PortSelected -= new WeighingToolbar.PortSelectedHandler(OnPortSelected);
            }

            VirtualKeys.Release();

            await DisposeSession();
        }

        /// <summary>
        /// Counts one-second delays while pollingActive stays true. After the fourth delay (count 4
        /// &gt; 3, about four seconds), it calls OnPollingTimeout and stops. If pollingActive turns
        /// false earlier, the loop ends without a timeout.
        /// </summary>
        private async void StartPolling()
        {
            int count = 0;
            while (pollingActive)
            {
                await Task.Delay(1000);
                count++;
                if (count > 3)
                {
                    OnPollingTimeout();
                    break;
                }
            }
        }

        private async void RunBusyLoop()
        {
            if (cycleStatus == 1)
                return;

            // IsBusy() is read once before the loop, so every refresh passes the same value even
            // if the busy state changes later.
            bool busy = IsBusy();
            // Runs once a second for as long as panelBusy stays visible, and returns at once when
            // the exit flag is set.
            while (panelBusy.Visible)
            {
                await Task.Delay(1000);
                if (cycleStatus == 1)
                    return;

                Invoke(new Action(() => RefreshBusyPanel(busy)));
            }
        }

        private async Task InitializeDisplay(bool autoConnect)
        {
            // The fonts are created once and reused by later calls, so reconnecting does not
            // create new font objects.
            if (toolbarFont == null)
            {
                toolbarFont = LayoutHelper.CreateFont(12f, FontStyle.Regular);
            }
            if (toolbarSmallFont == null)
            {
                toolbarSmallFont = LayoutHelper.CreateFont(10f, FontStyle.Regular);
            }

            // The second flag is true only when enableFlag02 is set and checkExitCounter is still
            // 0.
            session = new SessionController(autoConnect, configData.enableFlag02 && checkExitCounter == 0, configData.enableFlag01, configData.enableFlag03);
            // The handlers are attached before OpenAsync, so events raised while the port opens
            // are still received.
            session.WeightReceived += new SessionController.WeightReceivedHandler(Session_WeightReceived);
            session.StatusChanged += new SessionController.StatusChangedHandler(Session_StatusChanged);
            session.ErrorOccurred += new SessionController.ErrorOccurredHandler(Session_ErrorOccurred);

            // selectedPort may be empty, the registry value, or AutomaticPort.
            await session.OpenAsync(selectedPort, true);

            toolbar = new WeighingToolbar(!configData.enableFlag18, configData.showGrid);
            toolbar.AutoSize = false;
            // All seven captions must be set before ApplyCaptions, which applies them to the
            // toolbar.
            toolbar.Caption1 = toolbarCaption1;
            toolbar.Caption2 = toolbarCaption2;
            toolbar.Caption3 = toolbarCaption3;
            toolbar.Caption4 = toolbarCaption4;
            toolbar.Caption5 = toolbarCaption5;
            toolbar.Caption6 = toolbarCaption6;
            toolbar.Caption7 = toolbarCaption7;
            toolbar.ApplyCaptions();
            toolbar.SetAppearance(configData.iconCustomA, configData.iconCustomB, configData.iconCustomC, configData.customIcons,
                                  configData.activeLayout.ToolbarBackColor, configData.activeLayout.ToolbarForeColor,
                                  toolbarFont, toolbarSmallFont, configData.rowCount);
            toolbar.SetBackColor(configData.activeLayout.ToolbarBackColor);
            toolbar.PortSelected += new WeighingToolbar.PortSelectedHandler(OnPortSelected);
            toolbar.ModeChanged += new WeighingToolbar.ModeChangedHandler(Toolbar_ModeChanged);
            toolbar.SizeChanged += new EventHandler(Toolbar_SizeChanged);
            toolbar.CommandRequested += new WeighingToolbar.CommandRequestedHandler(Toolbar_CommandRequested);
            // The toolbar shows the same port the session was opened with.
            toolbar.SelectPort(selectedPort);
            // The handler is called directly so the weighing mode is applied before the toolbar
            // becomes visible.
            Toolbar_ModeChanged(toolbar, ToolbarKind.Weighing);
            toolbar.Dock = DockStyle.None;
            toolbar.BringToFront();
            toolbar.Visible = true;
            Controls.Add(toolbar);
        }

        /// <summary>
        /// Tears down what InitializeDisplay built. The toolbar is removed even when no session
        /// exists. The session's handlers are detached before CloseAsync, so events raised while it
        /// closes no longer reach the form. After this, both fields are null.
        /// </summary>
        private async Task DisposeSession()
        {
            if (toolbar != null)
            {
                toolbar.Stop();
                toolbar.PortSelected -= new WeighingToolbar.PortSelectedHandler(OnPortSelected);
                Controls.Remove(toolbar);
                toolbar = null;
            }

            if (session == null)
                return;

            session.WeightReceived -= new SessionController.WeightReceivedHandler(Session_WeightReceived);
            session.StatusChanged -= new SessionController.StatusChangedHandler(Session_StatusChanged);
            session.ErrorOccurred -= new SessionController.ErrorOccurredHandler(Session_ErrorOccurred);
            // Lets queued UI messages that may touch the session run before it is closed.
            Application.DoEvents();

            await session.CloseAsync();
            session = null;
        }

        /// <summary>
        /// Skips the refresh once the form is exiting. Task.Yield returns control to the caller
        /// first, so UpdateStatus and DoDeferredRefresh run after the current handler has finished.
        /// </summary>
        private async void RefreshDeferred()
        {
            if (cycleStatus == 1)
                return;

            await Task.Yield();
            UpdateStatus();
            Invoke(new Action(DoDeferredRefresh));
        }

        private async void StartTaskManager()
        {
            // A successful launch clears presenterMode, and a failed one only shows a message.
            // StartNetworkList follows the same pattern.
            ExternalProcessLauncher psi = new ExternalProcessLauncher();
            psi.FileName = "TaskMgr.exe";
            psi.Name = "Task-Manager";
            psi.Owner = this;
            psi.OnlyNew = true;

            await psi.StartAsync();

            if (psi.Started)
                presenterMode = false;
            else
                MessageBox.Show("Cannot start Task Manager!");
        }

        private async void StartNetworkList()
        {
            ExternalProcessLauncher psi = new ExternalProcessLauncher();
            psi.FileName = "explorer.exe";
            psi.Name = "Explorer";
            // This URI is passed to explorer.exe to open the network list named in the error
            // message.
            psi.Arguments = "ms-availablenetworks:";
            psi.Owner = this;
            psi.OnlyNew = true;

            await psi.StartAsync();

            if (psi.Started)
                presenterMode = false;
            else
                MessageBox.Show("Cannot show network list!");
        }

        private async void StartTeamViewer()
        {
            ExternalProcessLauncher psi = new ExternalProcessLauncher();
            psi.FileName = "rs_support.exe";
            psi.Name = "TeamViewer";
            psi.Owner = this;
            // Unlike the other two launchers, this one sets OnlyNew to false.
            psi.OnlyNew = false;

            // DoEvents makes the wait cursor show before the launch starts, and the cursor is
            // restored afterwards even when the start fails.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            await psi.StartAsync();

            Cursor = Cursors.Default;
            Application.DoEvents();

            if (psi.Started)
                presenterMode = false;
            else
                MessageBox.Show("Cannot start Teamviewer QuickSupport!");
        }

        /// <summary>
        /// Names the views the form can switch between. The numbers are explicit, so each name
        /// keeps its value even if members are reordered.
        /// </summary>
        private enum ViewMode
        {
            Default = 0,
            Dynamic = 1,
            Axle = 2,
            Corner = 3,
            Focus = 4,
            Live = 5,
            Ixvivan = 6,
            Aldebex4 = 7,
            /// <summary>
            /// The numbering skips 8 and 9, so Aldebex3 is 10 and Setup is 11.
            /// </summary>
            Aldebex3 = 10,
            Setup = 11
        }
    }
}
