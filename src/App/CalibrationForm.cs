using System;
using System.Windows.Forms;

namespace App
{
    // Form for calibration procedures
    public sealed partial class CalibrationForm : Form
    {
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

        public CalibrationForm(ref __n7f7a77edc697162e6cee5311 TerminalForm, ref __nafa874e297d333877718e78c activeLanguage)
        {

            // German message texts fixed here, before ayn() runs, independent of activeLanguage.
            this.failedMessage = "Kalibrierung fehlgeschlagen (Fehler oder Abbruch durch Benutzer)!";
            this.successMessage = "Kalibrierung erfolgreich!";
            this.stopFailedMessage = "Kalibriervorgang konnte nicht gestoppt werden!";
            this.startFailedMessage = "Kalibriervorgang konnte nicht gestartet werden!";

            // Runs before axd and awx are assigned, so it cannot rely on them.
            this.ayn();

            // Parameter
            this.axd = activeLanguage;
            // Both parameters arrive by ref, but only their current values are stored; later
            // reassignment of the caller's variables does not reach this form.
            this.awx = TerminalForm;

            // Register message handler
            awx.__nf299791cddd3d6664f667084.__n77adfc95029e73b173f60e55 += new EventHandler(this.ayl);
            // Each subscription makes the publisher hold a reference to this form while it remains
            // attached.
            awx.__nf299791cddd3d6664f667084.__n8f11b05da785e43e713d0377 += new __n5218524408249fa2ff3387a6.__nc558848b03915b61e2cbd93b(this.aym);
            awx.__nf299791cddd3d6664f667084.__ndc0e9c3658a1a3ed1ec94274 += new EventHandler(this.ayh);
            awx.__nf299791cddd3d6664f667084.__nef6cbd2161eaea7943ce8693 += new EventHandler(this.ayg);
            awx.__nf299791cddd3d6664f667084.__n9dcf97a184f32623d11a7312 += new EventHandler(this.ayf);
            awx.__nf299791cddd3d6664f667084.__n7eddc22b5fb2e3edcb7fbd4f += new EventHandler(this.aye);

        }
        protected override void
            Dispose(bool disposing)
        {
            // components may be null, hence the check before disposing it.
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
