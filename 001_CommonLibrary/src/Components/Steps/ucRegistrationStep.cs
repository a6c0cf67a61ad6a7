/*
 * Wizard step that reports registration state from RegistrationSettings.IsRegistered and opens one
 * of two dialogs. After either dialog closes, ShowStep works out the status again, so a key stored
 * in the dialog shows at once. No BeforeStepChange handler is added, so this step never holds back
 * Next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Classes;
using CommonLibrary.Forms;

namespace CommonLibrary.Components.Steps
{
    /// <summary>
    /// Shows whether the program is registered and opens the online and offline registration
    /// dialogs. The wizard goes on either way.
    /// </summary>
    public class ucRegistrationStep : ucStep
    {
        private ucLabel lblStatus;
        private Button btnOnline;
        private Button btnOffline;

        public ucRegistrationStep()
        {
            InitializeComponent();
            StepTitle = StringTranslator.Translate("Registration");
            StepTitleDescription = StringTranslator.Translate("Register your copy of the program");
            StepBottomText = StringTranslator.Translate("Click Next to continue...");
            btnOnline.Text = StringTranslator.Translate(btnOnline.Text);
            btnOffline.Text = StringTranslator.Translate(btnOffline.Text);
        }

        public override void ShowStep()
        {
            // IsRegistered checks the stored key with RSA.Check on every call, so each entry to
            // the step checks it again.
            lblStatus.Text = StringTranslator.Translate(RegistrationSettings.IsRegistered ? "The program is registered. Thank you!" : "The program is not registered.");
            base.ShowStep();
        }

        private void btnOnline_Click(object sender, EventArgs e)
        {
            // The dialog's result is not used; the refreshed status line is what tells the user
            // whether registration worked.
            new OnlineRegistrationForm().ShowDialog(FindForm());
            ShowStep();
        }

        private void btnOffline_Click(object sender, EventArgs e)
        {
            new RegistrationForm().ShowDialog(FindForm());
            ShowStep();
        }

        private void InitializeComponent()
        {
            this.lblStatus = new ucLabel();
            this.btnOnline = new Button();
            this.btnOffline = new Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new Font("Microsoft Sans Serif", 10F);
            this.lblStatus.Location = new Point(30, 30);
            // 
            // btnOnline
            // 
            this.btnOnline.Location = new Point(30, 70);
            this.btnOnline.Size = new Size(160, 28);
            this.btnOnline.Text = "&Online registration...";
            this.btnOnline.Click += new EventHandler(this.btnOnline_Click);
            // 
            // btnOffline
            // 
            this.btnOffline.Location = new Point(200, 70);
            this.btnOffline.Size = new Size(160, 28);
            this.btnOffline.Text = "&Enter a key...";
            this.btnOffline.Click += new EventHandler(this.btnOffline_Click);
            // 
            // ucRegistrationStep
            // 
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOnline);
            this.Controls.Add(this.btnOffline);
            this.Name = "ucRegistrationStep";
            this.ResumeLayout(false);
        }
    }
}
