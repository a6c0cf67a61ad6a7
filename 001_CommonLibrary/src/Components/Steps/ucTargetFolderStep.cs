/*
 * Wizard step that shows the stored target folder on each entry and lets the user type or browse
 * for another. On Next, the trimmed text is written to TargetFolderSettings and saved to disk. The
 * settings object is the shared instance from GetSettings, so code reading TargetFolder afterwards
 * sees the new folder. Going Back stores nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;

namespace CommonLibrary.Components.Steps
{
    /// <summary>
    /// Chooses the folder the results go to, kept in TargetFolderSettings.TargetFolder.
    /// </summary>
    public class ucTargetFolderStep : ucStep
    {
        private ucLabel lblFolder;
        private TextBox tbFolder;
        private Button btnBrowse;
        /// <summary>
        /// Kept from the constructor until Browse is clicked, where it sets the dialog's option.
        /// </summary>
        private bool showNewFolderButton;

        /// <param name="showNewFolderButton">The Browse dialog offers to make a new folder.</param>
        /// <param name="readOnlyFolderBox">The folder can only be chosen with Browse, not typed.</param>
        public ucTargetFolderStep(bool showNewFolderButton, bool readOnlyFolderBox)
        {
            InitializeComponent();
            this.showNewFolderButton = showNewFolderButton;
            tbFolder.ReadOnly = readOnlyFolderBox;
            StepTitleDescription = StringTranslator.Translate("The folder for the converted files:");
            StepBottomText = StringTranslator.Translate("Choose the folder and click Next to continue...");
            lblFolder.Text = StringTranslator.Translate(lblFolder.Text);
            btnBrowse.Text = StringTranslator.Translate(btnBrowse.Text);
            BeforeStepChange += ucTargetFolderStep_BeforeStepChange;
        }

        public override void ShowStep()
        {
            // Read on every entry, so after going Back the stored folder replaces any unsaved
            // typing. Before anything is saved, this is the pictures-folder default of
            // TargetFolderSettings.
            tbFolder.Text = BaseSettings<TargetFolderSettings>.GetSettings().TargetFolder;
            base.ShowStep();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.ShowNewFolderButton = showNewFolderButton;
                // Starting the dialog at the box's current text opens it at the folder the user
                // already has.
                dialog.SelectedPath = tbFolder.Text;
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    tbFolder.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// On Next an empty folder box keeps the user on the step; a filled one is stored.
        /// </summary>
        private void ucTargetFolderStep_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            if (!next) return;
            // Trimming makes a box holding only spaces count as empty, and keeps leading or
            // trailing spaces out of the stored folder.
            string folder = tbFolder.Text.Trim();
            if (folder.Length == 0)
            {
                MessageBox.Show(FindForm(), StringTranslator.Translate("Please choose the folder for the converted files."), Application.ProductName);
                cancel = true;
                return;
            }
            // Save writes the whole TargetFolderSettings XML file at once, creating its folder if
            // needed, so the choice lasts into the next run.
            TargetFolderSettings settings = BaseSettings<TargetFolderSettings>.GetSettings();
            settings.TargetFolder = folder;
            settings.Save();
        }

        private void InitializeComponent()
        {
            this.lblFolder = new ucLabel();
            this.tbFolder = new TextBox();
            this.btnBrowse = new Button();
            this.SuspendLayout();
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new Point(30, 30);
            this.lblFolder.Text = "Save the converted files to:";
            // 
            // tbFolder
            // 
            this.tbFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbFolder.Location = new Point(30, 52);
            this.tbFolder.Size = new Size(480, 20);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBrowse.Location = new Point(520, 50);
            this.btnBrowse.Size = new Size(90, 24);
            this.btnBrowse.Text = "&Browse...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // ucTargetFolderStep
            // 
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.tbFolder);
            this.Controls.Add(this.btnBrowse);
            this.Name = "ucTargetFolderStep";
            this.Size = new Size(640, 430);
            this.ResumeLayout(false);
        }
    }
}
