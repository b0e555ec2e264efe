using System.Windows.Forms;

namespace App
{
    public sealed partial class DisplayOptions
    {
        /// <summary>
        /// Unit and decimals of the weights the views show.
        /// </summary>
        public string unitName = "Kilogramm";
        public string unitSymbol = "kg";
        public string unitFactor = "1";
        public int decimals;

        /// <summary>
        /// Password asked before closing when showAxes is set.
        /// </summary>
        public string exitPassword = "";

        /// <summary>
        /// Default layout and icons.
        /// </summary>
        private void SetDefaults()
        {
            activeLayout = new ColorLayout();
            iconSave = ImageResources.save_inactive;
            iconZoomIn = ImageResources.zoom_in_active;
            iconZoomOut = ImageResources.zoom_out_active;
            iconZoom100 = ImageResources.zoom_100_inactive;
        }

        public bool IsIxvivanEnabled()
        {
            return enableFlag06;
        }

        /// <summary>
        /// Styles a button flat in the layout's colours; active shows it highlighted.
        /// </summary>
        public void SetButtonState(Button button, bool active)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = activeLayout.ButtonBorderColor;
            button.FlatAppearance.MouseOverBackColor = activeLayout.ButtonHoverColor;
            button.BackColor = active ? activeLayout.ButtonHoverColor : activeLayout.ButtonBackColor;
            button.ForeColor = activeLayout.ButtonForeColor;
        }

        public void AlignCombobox(ComboBox comboBox)
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.FlatStyle = FlatStyle.Flat;
        }
    }
}
