/*
 * Last wizard step, showing the results folder as a link and letting the hosting program restart
 * the wizard through ReInitApp. The link is filled from TargetFolder each time the step is
 * entered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonLibrary.Components.Steps
{
    /// <summary>
    /// The last step: shows the folder with the results and opens it on click; "Convert more"
    /// raises ReInitApp so the program can start the wizard again.
    /// </summary>
    public class ucFinishStep : ucStep
    {
        private ucLabel lblDone;
        private ucLinkLabel llFolder;
        private Button btnConvertMore;

        public string TargetFolder { get; set; }

        public event EventHandler ReInitApp;

        public ucFinishStep()
        {
            InitializeComponent();
            StepTitleDescription = StringTranslator.Translate("The files are ready");
            StepBottomText = StringTranslator.Translate("Click Finish to close the program...");
            // The designer's English texts serve as keys for StringTranslator, so they are
            // translated only after InitializeComponent has set them.
            lblDone.Text = StringTranslator.Translate(lblDone.Text);
            btnConvertMore.Text = StringTranslator.Translate(btnConvertMore.Text);
        }

        public override void ShowStep()
        {
            // TargetFolder is read here rather than in the constructor, so a value set after the
            // step was created is still shown.
            llFolder.Text = TargetFolder;
            llFolder.Url = TargetFolder;
            base.ShowStep();
        }

        private void btnConvertMore_Click(object sender, EventArgs e)
        {
            // With no handler attached, the button does nothing.
            if (ReInitApp != null) ReInitApp(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.lblDone = new ucLabel();
            this.llFolder = new ucLinkLabel();
            this.btnConvertMore = new Button();
            this.SuspendLayout();
            // 
            // lblDone
            // 
            this.lblDone.AutoSize = true;
            this.lblDone.Location = new Point(30, 30);
            this.lblDone.Text = "The task is completed. The files are in the folder:";
            // 
            // llFolder
            // 
            this.llFolder.AutoSize = true;
            this.llFolder.ForeColor = Color.Blue;
            this.llFolder.Location = new Point(30, 52);
            // 
            // btnConvertMore
            // 
            this.btnConvertMore.AutoSize = true;
            this.btnConvertMore.Location = new Point(30, 90);
            this.btnConvertMore.Text = "&Convert more...";
            this.btnConvertMore.Click += new EventHandler(this.btnConvertMore_Click);
            // 
            // ucFinishStep
            // 
            this.Controls.Add(this.lblDone);
            this.Controls.Add(this.llFolder);
            this.Controls.Add(this.btnConvertMore);
            this.Name = "ucFinishStep";
            this.ResumeLayout(false);
        }
    }
}
