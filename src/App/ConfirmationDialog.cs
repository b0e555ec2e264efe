/*
 * Shows a themed confirmation dialog with a header, a message, info text and three buttons, plus a
 * public Confirmed field that starts false. The constructor stores the translator and display
 * options, runs the designer setup, colours the buttons and info label from the active layout, and
 * then applies the theme with the value 12 to the header, the message and the buttons.
 */
using System; using System.Windows.Forms; using System.Drawing; using System.Collections.Generic; namespace App {
public sealed partial class ConfirmationDialog: Form {
	public bool Confirmed = false;
	private DisplayOptions displayOptions;
	private System.ComponentModel.IContainer components = null;
	private Label headerLabel;
	private Panel headerPanel;
	private Label messageLabel;
	private Panel messagePanel;
	private Label infoLabel;
	private Button optionButton;
	private Panel buttonPanel;
	private Panel spacerPanel;
	private Button confirmButton;
	private Button cancelButton;
	public ConfirmationDialog(Translator translator, DisplayOptions options) {
		// Assigned before InitializeComponent() runs, unlike the other dialogs, so both are already set if it
		// reads them.
		this.translator = translator;
		displayOptions = options;
		InitializeComponent();
		// Each of the three buttons gets the same three calls, but optionButton takes its back
		// colour from DialogBackColor, not DialogButtonColor.
		cancelButton.BackColor = displayOptions.activeLayout.DialogButtonColor;
		cancelButton.FlatAppearance.BorderColor = displayOptions.activeLayout.DialogButtonBorderColor;
		// The hover colour is the same as the border colour, so the button fills with its border
		// tint while the mouse is over it.
		cancelButton.FlatAppearance.MouseOverBackColor = displayOptions.activeLayout.DialogButtonBorderColor;
		confirmButton.BackColor = displayOptions.activeLayout.DialogButtonColor;
		confirmButton.FlatAppearance.BorderColor = displayOptions.activeLayout.DialogButtonBorderColor;
		confirmButton.FlatAppearance.MouseOverBackColor = displayOptions.activeLayout.DialogButtonBorderColor;
		// infoLabel is coloured here but is not added to the ApplyTheme list below, and neither is
		// any panel.
		infoLabel.BackColor = displayOptions.activeLayout.DialogBackColor;
		optionButton.BackColor = displayOptions.activeLayout.DialogBackColor;
		optionButton.FlatAppearance.BorderColor = displayOptions.activeLayout.DialogButtonBorderColor;
		optionButton.FlatAppearance.MouseOverBackColor = displayOptions.activeLayout.DialogButtonBorderColor;
		List<Control> controls = new List<Control>();
		controls.Add(headerLabel);
		controls.Add(messageLabel);
		controls.Add(confirmButton);
		controls.Add(optionButton);
		controls.Add(cancelButton);
		LayoutHelper.ApplyTheme(controls, 12.0f);
	}
	/// <summary>
	/// Releases the designer's component container only when disposal is explicit, then lets Form
	/// release its own resources.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing); }
}
}
