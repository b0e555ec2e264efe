/*
 * Builds a strip with a clickable mode label, a port drop-down, four command buttons and a status
 * label, and reports user actions through three events. The port list is refilled from
 * SessionController when the drop-down opens and when the search button is clicked, and the
 * earlier selection is kept. A shared selecting flag stops PortSelected from firing while the code
 * changes the selection itself, and Stop sets that flag for good. The Caption properties take
 * effect only when ApplyCaptions runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Toolbar above the views: mode, port selector, connection status and the commands
    /// (calibration, task manager, network list, port search).
    /// </summary>
    public sealed class WeighingToolbar : FlowLayoutPanel
    {
        private readonly Label modeLabel = new Label();
        private readonly Label portLabel = new Label();
        private readonly ComboBox portBox = new ComboBox();
        private readonly Label statusLabel = new Label();
        private readonly Button[] commandButtons = new Button[4];
        /// <summary>
        /// Each entry becomes the Tag of the button at the same index, and CommandButton_Click
        /// reads that tag, so this order must match the Caption3..Caption6 assignments in
        /// ApplyCaptions.
        /// </summary>
        private readonly string[] commands = new string[] { "calibrate", "taskmanager", "networks", "search" };
        /// <summary>
        /// Kept so that ApplyCaptions can put the Caption2 prefix in front of it again after the
        /// captions change.
        /// </summary>
        private string statusText = "";
        /// <summary>
        /// While true, PortBox_SelectedIndexChanged raises nothing; callers save and restore it, so
        /// changes made inside other changes stay silent.
        /// </summary>
        private bool selecting;

        public delegate void PortSelectedHandler(object sender, string portName);

        public delegate void ModeChangedHandler(object sender, ToolbarKind kind);

        public delegate void CommandRequestedHandler(object sender, string command);

        public event PortSelectedHandler PortSelected;

        public event ModeChangedHandler ModeChanged;

        public event CommandRequestedHandler CommandRequested;

        public string Caption1 { get; set; }
        public string Caption2 { get; set; }
        public string Caption3 { get; set; }
        public string Caption4 { get; set; }
        public string Caption5 { get; set; }
        public string Caption6 { get; set; }
        public string Caption7 { get; set; }

        /// <summary>
        /// showCommands shows the command buttons, showStatus the connection status.
        /// </summary>
        public WeighingToolbar(bool showCommands, bool showStatus)
        {

            Padding = new Padding(8, 6, 8, 6);
            modeLabel.AutoSize = true;
            modeLabel.Cursor = Cursors.Hand;
            modeLabel.Click += new EventHandler(ModeLabel_Click);
            portLabel.AutoSize = true;
            portBox.DropDownStyle = ComboBoxStyle.DropDownList;
            portBox.Width = 200;
            portBox.DropDown += new EventHandler(PortBox_DropDown);
            portBox.SelectedIndexChanged += new EventHandler(PortBox_SelectedIndexChanged);
            statusLabel.AutoEllipsis = true;
            statusLabel.Width = 360;
            statusLabel.Visible = showStatus;
            Controls.Add(modeLabel);
            Controls.Add(portLabel);
            Controls.Add(portBox);
            for (int i = 0; i < commandButtons.Length; i++)
            {
                commandButtons[i] = new Button();
                commandButtons[i].AutoSize = true;
                commandButtons[i].FlatStyle = FlatStyle.Flat;
                commandButtons[i].Tag = commands[i];
                commandButtons[i].Visible = showCommands;
                commandButtons[i].Click += new EventHandler(CommandButton_Click);
                Controls.Add(commandButtons[i]);
            }
            Controls.Add(statusLabel);
            // Runs after every control is added, so all children, statusLabel included, get the
            // same margin.
            foreach (Control control in Controls)
                control.Margin = new Padding(4, 6, 4, 0);
            // Fills the list at construction, so the automatic entry and the current ports are
            // there before the first drop-down.
            FillPorts();
        }

        public void ApplyCaptions()
        {
            portLabel.Text = Caption1;
            commandButtons[0].Text = Caption3;
            commandButtons[1].Text = Caption4;
            commandButtons[2].Text = Caption5;
            commandButtons[3].Text = Caption6;
            modeLabel.Text = Caption7;
            statusLabel.Text = Caption2 + " " + statusText;
        }

        /// <summary>
        /// Icons of the first three commands and the further ones, colours, fonts, and the height
        /// in rows of 44 pixels.
        /// </summary>
        public void SetAppearance(Bitmap iconA, Bitmap iconB, Bitmap iconC, Bitmap[] icons, Color back, Color fore, Font font, Font smallFont, int rows)
        {
            // Only the first element of icons is used; a null or empty array leaves the fourth
            // button without an image.
            Bitmap[] images = new Bitmap[] { iconA, iconB, iconC, icons != null && icons.Length > 0 ? icons[0] : null };
            for (int i = 0; i < commandButtons.Length; i++)
            {
                commandButtons[i].Image = images[i];
                commandButtons[i].TextImageRelation = TextImageRelation.ImageBeforeText;
                commandButtons[i].Font = font;
            }
            BackColor = back;
            ForeColor = fore;
            modeLabel.Font = font;
            portLabel.Font = font;
            portBox.Font = font;
            statusLabel.Font = smallFont;
            // A rows value below 1 counts as 1: rows 0 gives a height of 44, and rows 2 gives 88.
            Height = Math.Max(rows, 1) * 44;
        }

        public void SetBackColor(Color color)
        {
            BackColor = color;
        }

        public void SetStatus(string text)
        {
            statusText = text;
            statusLabel.Text = Caption2 + " " + text;
        }

        /// <summary>
        /// Shows portName as selected without raising PortSelected.
        /// </summary>
        public void SelectPort(string portName)
        {
            // The previous value is restored rather than cleared, so suppression stays on when
            // this is called from FillPorts or after Stop.
            bool wasSelecting = selecting;
            selecting = true;
            // A name that is not in the list is added first, so it can be shown as selected even
            // if it is missing from the current port list.
            if (!portBox.Items.Contains(portName))
                portBox.Items.Add(portName);
            portBox.SelectedItem = portName;
            selecting = wasSelecting;
        }

        /// <summary>
        /// Stops raising events: the toolbar is about to be removed.
        /// </summary>
        public void Stop()
        {
            selecting = true;
            Enabled = false;
        }

        private void FillPorts()
        {
            bool wasSelecting = selecting;
            selecting = true;
            // Read before Clear, which drops the selection, and then restored through SelectPort,
            // which adds the port back if it is no longer listed.
            object selected = portBox.SelectedItem;
            portBox.Items.Clear();
            // The automatic entry always comes first, ahead of the detected port names.
            portBox.Items.Add(SessionController.AutomaticPort);
            portBox.Items.AddRange(SessionController.GetPortNames());
            if (selected != null)
                SelectPort((string)selected);
            selecting = wasSelecting;
        }

        private void PortBox_DropDown(object sender, EventArgs e)
        {
            FillPorts();
        }

        private void PortBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores a null selection, such as the one left while Clear empties the list.
            if (!selecting && portBox.SelectedItem != null && PortSelected != null)
                PortSelected(this, (string)portBox.SelectedItem);
        }

        private void ModeLabel_Click(object sender, EventArgs e)
        {
            // Always reports Weighing, whatever mode is current.
            if (ModeChanged != null)
                ModeChanged(this, ToolbarKind.Weighing);
        }

        private void CommandButton_Click(object sender, EventArgs e)
        {
            // The search command is handled here by refilling the port list and never reaches
            // CommandRequested.
            if ((string)((Control)sender).Tag == "search")
                FillPorts();
            else if (CommandRequested != null)
                CommandRequested(this, (string)((Control)sender).Tag);
        }
    }
}
