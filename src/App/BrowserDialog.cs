/*
 * Builds a themed dialog with a title and close button. The constructor lets the designer code
 * create the controls, colours the title from the active layout, passes the close button to
 * SetButtonState with false, and hands both controls to LayoutHelper.ApplyTheme with the value 12.
 */
using System; using System.Windows.Forms; using System.Drawing; using System.Collections.Generic; namespace App {
public sealed partial class BrowserDialog: Form {
	private Point dragOrigin;
	private string cultureName = "de-de";
	private DisplayOptions displayOptions;
	private System.ComponentModel.IContainer components = null;
	private Label titleLabel;
	private Button closeButton;
	private Panel topPanel;
	private Panel contentPanel;
	private WebBrowser webBrowser;
	public BrowserDialog(string culture, string title, DisplayOptions options) {
		InitializeComponent();
		displayOptions = options;
		titleLabel.BackColor = displayOptions.activeLayout.DialogBackColor;
		displayOptions.SetButtonState(closeButton, false);
		// The "de-de" default lasts only until this line, because every construction replaces it
		// with the caller's culture.
		cultureName = culture;
		titleLabel.Text = title;
		List<Control> controls = new List<Control>();
		controls.Add(titleLabel);
		controls.Add(closeButton);
		LayoutHelper.ApplyTheme(controls, 12f);
	}
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing); }
}
}
