using System; using System.Windows.Forms; using System.Drawing; using System.Collections.Generic; namespace App {
public sealed partial class ConfirmationDialog: Form {
	/// <summary>
	/// Starts false until something sets it.
	/// </summary>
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
	public ConfirmationDialog(App.__nafa874e297d333877718e78c owner, DisplayOptions options) {
		// Assigned before bhz() runs, unlike the other dialogs, so both are already set if it
		// reads them.
		bhj = owner;
		displayOptions = options;
		bhz();
		// Each of the three buttons gets the same three calls, but optionButton takes its text
		// from ash, not art.
		TextBinder.eed(cancelButton, displayOptions.activeLayout.art);
		ButtonBinder.eto(ControlLookup.evh(cancelButton), displayOptions.activeLayout.aru);
		ButtonLocalizer.guj(ControlLookup.evh(cancelButton), displayOptions.activeLayout.aru);
		TextBinder.eed(confirmButton, displayOptions.activeLayout.art);
		ButtonBinder.eto(ControlLookup.evh(confirmButton), displayOptions.activeLayout.aru);
		ButtonLocalizer.guj(ControlLookup.evh(confirmButton), displayOptions.activeLayout.aru);
		// infoLabel only gets its text binding and is not added to the list below.
		TextBinder.eed(infoLabel, displayOptions.activeLayout.ash);
		TextBinder.eed(optionButton, displayOptions.activeLayout.ash);
		ButtonBinder.eto(ControlLookup.evh(optionButton), displayOptions.activeLayout.aru);
		ButtonLocalizer.guj(ControlLookup.evh(optionButton), displayOptions.activeLayout.aru);
		List<Control> b = new List<Control>();
		ControlCollector.gba(b, headerLabel);
		ControlCollector.gba(b, messageLabel);
		ControlCollector.gba(b, confirmButton);
		ControlCollector.gba(b, optionButton);
		ControlCollector.gba(b, cancelButton);
		LayoutHelper.bym(b, 12.0f);
	}
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			ComponentDisposer.gtz(components);
		}
		InstanceHolder51.hbo(this, disposing); }
}
}
