/*
 * Opening wizard step whose header and welcome text show the program title from ProgrammInfo. All
 * of its fixed wording passes through StringTranslator.
 */
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Classes;

namespace CommonLibrary.Components.Steps
{
    /// <summary>
    /// The first step: the program's title and a short welcome.
    /// </summary>
    public class ucWelcomeStep : ucStep
    {
        private ucLabel lblWelcome;

        public ucWelcomeStep()
        {
            InitializeComponent();
            StepTitle = StringTranslator.Translate("Welcome");
            StepTitleDescription = ProgrammInfo.Instance.Title;
            StepBottomText = StringTranslator.Translate("Click Next to continue...");
            // The template, not the formatted text, is translated, so every translation must keep
            // the {0} placeholder for the title.
            lblWelcome.Text = string.Format(StringTranslator.Translate("Welcome to {0}!\r\n\r\nThis wizard guides you through the task step by step."), ProgrammInfo.Instance.Title);
        }

        private void InitializeComponent()
        {
            this.lblWelcome = new ucLabel();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.Dock = DockStyle.Fill;
            this.lblWelcome.Font = new Font("Microsoft Sans Serif", 10F);
            this.lblWelcome.Padding = new Padding(30);
            // 
            // ucWelcomeStep
            // 
            this.Controls.Add(this.lblWelcome);
            this.Name = "ucWelcomeStep";
            this.ResumeLayout(false);
        }
    }
}
