/*
 * Builds a calibration dialog that keeps fixed German result texts and subscribes to six
 * calibration events of the main form's session controller. These are start, progress, success,
 * failure, stop failure and start failure, and each goes to a handler on this form. The
 * constructor has to store the main form before subscribing, because every subscription goes
 * through mainForm.session. Dispose releases the designer's component container and then the base
 * form.
 */
using System;
using System.Windows.Forms;

namespace App
{
    // Form for calibration procedures
    public sealed partial class CalibrationForm : Form
    {
        /// <summary>
        /// Designer container. It may be null when no component needed it, which is why Dispose
        /// checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private bool isBusy;
        private string failedMessage;
        private string successMessage;
        private string stopFailedMessage;
        private string startFailedMessage;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel10;

        /// <summary>
        /// Both parameters are passed by ref but only read here, and the form keeps the references
        /// it receives. A null TerminalForm makes the first subscription below throw
        /// NullReferenceException.
        /// </summary>
        public CalibrationForm(ref MainForm TerminalForm, ref Translator activeLanguage)
        {

            // German message texts fixed here, before InitializeComponent() runs, independent of activeLanguage.
            this.failedMessage = "Kalibrierung fehlgeschlagen (Fehler oder Abbruch durch Benutzer)!";
            this.successMessage = "Kalibrierung erfolgreich!";
            this.stopFailedMessage = "Kalibriervorgang konnte nicht gestoppt werden!";
            this.startFailedMessage = "Kalibriervorgang konnte nicht gestartet werden!";

            // Runs before translator and mainForm are assigned, so it cannot rely on them.
            this.InitializeComponent();

            // Parameter
            this.translator = activeLanguage;
            // This must come before the subscriptions below, which reach the session through this
            // field.
            this.mainForm = TerminalForm;

            // Register message handler
            mainForm.session.CalibrationStarted += new EventHandler(this.Session_CalibrationStarted);
            // Progress uses the controller's own delegate type, while the other five events use
            // plain EventHandler.
            mainForm.session.CalibrationProgress += new SessionController.CalibrationProgressHandler(this.Session_CalibrationProgress);
            mainForm.session.CalibrationSucceeded += new EventHandler(this.Session_CalibrationSucceeded);
            mainForm.session.CalibrationFailed += new EventHandler(this.Session_CalibrationFailed);
            mainForm.session.CalibrationStopFailed += new EventHandler(this.Session_CalibrationStopFailed);
            mainForm.session.CalibrationStartFailed += new EventHandler(this.Session_CalibrationStartFailed);

        }
        /// <summary>
        /// Designer components are released only on an explicit dispose. When disposing is false,
        /// only the base form cleans up.
        /// </summary>
        protected override void
            Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
