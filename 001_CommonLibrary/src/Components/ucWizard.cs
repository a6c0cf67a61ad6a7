using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Components.Steps;
using CommonLibrary.Forms;

namespace CommonLibrary.Components
{
    /// <summary>
    /// The wizard: a splash column on the left, the current step's header, the step itself, its
    /// bottom text and the Back/Next/Cancel buttons. Steps are found by their type; the first step
    /// added is shown first.
    /// </summary>
    public class ucWizard : UserControl
    {
        private List<ucStep> steps = new List<ucStep>();
        private ucStep current;

        private ucBufferedPanel pnlLeftSplash;
        private ucBufferedPanel pnlHeader;
        private ucBufferedPanel pnlContent;
        private ucLabel lblStepTitle;
        private ucLabel lblStepTitleDescription;
        private ucLabel lblStepBottomText;
        public ucWizardControl wizardControl;

        public Color LeftSplashTopBackGround { get; set; }
        public Color LeftSplashBottomBackGround { get; set; }
        public Image LeftSplashImageCenter { get; set; }
        public Color StepHeaderBorderColor { get; set; }
        public Color StepControlsBorderColorDark { get; set; }

        public Color StepHeadColor
        {
            get { return pnlHeader.BackColor; }
            set { pnlHeader.BackColor = value; }
        }

        public Color StepHeadTextColor
        {
            get { return lblStepTitle.ForeColor; }
            set { lblStepTitle.ForeColor = lblStepTitleDescription.ForeColor = value; }
        }

        /// <summary>
        /// Types of the settings pages (IBaseSettingsControl) that the Settings button shows; the
        /// button is hidden while there are none.
        /// </summary>
        public Type[] SettingsPages
        {
            get { return settingsPages; }
            set
            {
                settingsPages = value;
                wizardControl.btnSettings.Visible = value != null && value.Length > 0;
            }
        }
        private Type[] settingsPages;

        public ucStep CurrentStep
        {
            get { return current; }
        }

        public ucWizard()
        {
            InitializeComponent();
            wizardControl.btnBack.Click += delegate { ChangeStep(false); };
            wizardControl.btnNext.Click += delegate { ChangeStep(true); };
            wizardControl.btnCancel.Click += delegate { FindForm().Close(); };
            wizardControl.btnSettings.Click += delegate { new SettingsForm(SettingsPages).ShowDialog(FindForm()); };
        }

        /// <summary>
        /// Removes every step; the next step added is shown.
        /// </summary>
        public void Clear()
        {
            foreach (ucStep step in steps)
                pnlContent.Controls.Remove(step);
            steps.Clear();
            current = null;
        }

        public void AddStep(ucStep step)
        {
            step.Visible = false;
            step.Dock = DockStyle.Fill;
            steps.Add(step);
            pnlContent.Controls.Add(step);
            if (current == null)
                EnterStep(step);
        }

        /// <summary>
        /// Next on a step without NextStep closes the form. Otherwise the current step may cancel
        /// in BeforeStepChange; then it raises AfterStepChange and the new step is entered.
        /// </summary>
        private void ChangeStep(bool next)
        {
            Type target = next ? current.NextStep : current.BackStep;
            if (target == null)
            {
                if (next) FindForm().Close();
                return;
            }
            ucStep step = steps.Find(s => s.GetType() == target);
            if (step == null || current.RaiseBeforeStepChange(next)) return;

            current.Hide();
            current.RaiseAfterStepChange(next);
            EnterStep(step);
        }

        private void EnterStep(ucStep step)
        {
            current = step;
            step.RaiseOnLoadStep();
            lblStepTitle.Text = step.StepTitle;
            lblStepTitleDescription.Text = step.StepTitleDescription;
            lblStepBottomText.Text = step.StepBottomText;
            wizardControl.btnBack.Visible = step.BackStep != null;
            wizardControl.btnBack.Enabled = true;
            wizardControl.btnNext.Enabled = true;
            wizardControl.btnNext.Text = StringTranslator.Translate(step.NextStep != null ? "&Next >" : "&Finish");
            step.ShowStep();
        }

        private void pnlLeftSplash_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = pnlLeftSplash.ClientRectangle;
            using (Brush top = new SolidBrush(LeftSplashTopBackGround))
                e.Graphics.FillRectangle(top, 0, 0, r.Width, r.Height / 2);
            using (Brush bottom = new SolidBrush(LeftSplashBottomBackGround))
                e.Graphics.FillRectangle(bottom, 0, r.Height / 2, r.Width, r.Height - r.Height / 2);
            if (LeftSplashImageCenter != null)
                e.Graphics.DrawImage(LeftSplashImageCenter, (r.Width - LeftSplashImageCenter.Width) / 2, (r.Height - LeftSplashImageCenter.Height) / 2);
        }

        private void pnlHeader_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(StepHeaderBorderColor))
                e.Graphics.DrawLine(pen, 0, pnlHeader.Height - 1, pnlHeader.Width, pnlHeader.Height - 1);
        }

        private void wizardControl_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(StepControlsBorderColorDark))
                e.Graphics.DrawLine(pen, 0, 0, wizardControl.Width, 0);
        }

        private void InitializeComponent()
        {
            this.pnlLeftSplash = new ucBufferedPanel();
            this.pnlHeader = new ucBufferedPanel();
            this.pnlContent = new ucBufferedPanel();
            this.lblStepTitle = new ucLabel();
            this.lblStepTitleDescription = new ucLabel();
            this.lblStepBottomText = new ucLabel();
            this.wizardControl = new ucWizardControl();
            this.SuspendLayout();
            // 
            // pnlLeftSplash
            // 
            this.pnlLeftSplash.Dock = DockStyle.Left;
            this.pnlLeftSplash.Width = 142;
            this.pnlLeftSplash.Paint += new PaintEventHandler(this.pnlLeftSplash_Paint);
            // 
            // lblStepTitle
            // 
            this.lblStepTitle.AutoSize = true;
            this.lblStepTitle.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
            this.lblStepTitle.Location = new Point(16, 10);
            // 
            // lblStepTitleDescription
            // 
            this.lblStepTitleDescription.AutoSize = true;
            this.lblStepTitleDescription.Location = new Point(32, 36);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblStepTitle);
            this.pnlHeader.Controls.Add(this.lblStepTitleDescription);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Height = 62;
            this.pnlHeader.Paint += new PaintEventHandler(this.pnlHeader_Paint);
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = DockStyle.Fill;
            // 
            // lblStepBottomText
            // 
            this.lblStepBottomText.Dock = DockStyle.Bottom;
            this.lblStepBottomText.Height = 24;
            this.lblStepBottomText.Padding = new Padding(16, 0, 0, 0);
            this.lblStepBottomText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // wizardControl
            // 
            this.wizardControl.Dock = DockStyle.Bottom;
            this.wizardControl.Paint += new PaintEventHandler(this.wizardControl_Paint);
            // 
            // ucWizard
            // 
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblStepBottomText);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.pnlLeftSplash);
            this.Dock = DockStyle.Fill;
            this.Name = "ucWizard";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The wizard's button row: Settings on the left, Back, Next and Cancel on the right.
    /// </summary>
    public class ucWizardControl : ucBufferedPanel
    {
        public Button btnSettings = new Button();
        public Button btnBack = new Button();
        public Button btnNext = new Button();
        public Button btnCancel = new Button();

        public ucWizardControl()
        {
            Height = 48;
            btnSettings.Text = StringTranslator.Translate("&Settings");
            btnSettings.Location = new Point(16, 12);
            btnSettings.Visible = false;
            btnBack.Text = StringTranslator.Translate("< &Back");
            btnNext.Text = StringTranslator.Translate("&Next >");
            btnCancel.Text = StringTranslator.Translate("&Cancel");
            Button[] right = { btnBack, btnNext, btnCancel };
            for (int i = 0; i < right.Length; i++)
            {
                right[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
                right[i].Location = new Point(Width - 12 - (right.Length - i) * 90, 12);
                right[i].Size = new Size(84, 24);
            }
            btnSettings.Size = new Size(84, 24);
            Controls.AddRange(new Control[] { btnSettings, btnBack, btnNext, btnCancel });
        }
    }
}
