/*
 * Builds the nine-step conversion wizard in Init, links each step to its neighbours through
 * BackStep and NextStep types, and registers them with Wizard. Data moves between steps through
 * event handlers. The camera step's checked extensions reset the explorer's file filter before
 * leaving. The explorer's files are handed to the progress step after moving forward, and the
 * finish step shows the progress step's last folder or the saved target folder. On load, a
 * background worker fetches a version string from the server and the completion handler decides
 * whether to offer an update. The finish step's ReInitApp calls Init again, rebuilding every step
 * from scratch.
 */
namespace UltimateRawPhotoConverter
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CommonLibrary.BaseClasses;
    using CommonLibrary.BaseForms;
    using CommonLibrary.Classes;
    using CommonLibrary.Components;
    using CommonLibrary.Components.Steps;
    using CommonLibrary.Forms;
    using UltimateRawPhotoConverter.Classes;
    using UltimateRawPhotoConverter.Components;
    using UltimateRawPhotoConverter.Properties;
    
    /// <summary>
    /// Main wizard form
    /// </summary>
    public class MainForm : BaseWizardForm
    {
        #region Fields

        /// <summary>
        /// Steps of the app
        /// </summary>
        ucWelcomeStep welcomeStep;
        ucRegistrationStep registrationStep;
        ucCameraTypesStep cameraTypesStep;
        ucExplorerStep<FileItem> explorerStep;
        ucTargetFolderStep targetStep;
        ucWhiteBalanceStep whitebalanceStep;
        ucPhotoResizeStep resizeStep;
        ucProgressStep progressStep;
        ucFinishStep finishStep; 

        /// <summary>
        /// Created and started in OnLoad, not in the constructor.
        /// </summary>
        BackgroundWorker checkForUpdates;
        CommonLibrary.Components.ucLinkLabel ucLinkLabel1;

        #endregion

        /// <summary>
        /// Designer layout runs first because it configures Wizard, which Init fills with steps.
        /// The settings key is assigned before the steps are built.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            ProgrammSettingsRSAKey = "<RSAKeyValue><Modulus>w1KonDFX3oNfjZHeLC8pEdqfveLUgQnl8H6NlrcdZenYVkfdb/ybN8VEzrGFGfON85cVRj0CDaksUhK0WqBFGJXqDf3A/PGtmNGPkylB7zCMO90gQOK3jGTBpWeVWU4FNwzVpRWy9ngwVKu70HEJ/TQvB0WvdCAXBR+KBcLBF2E=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            Init();
            // Settings pages are given as types rather than instances.
            Wizard.SettingsPages = new Type[] { typeof(ucColorBalanceSettings), typeof(ucConverterThreadsSettings) };
        }

        #region Check updates

        /// <summary>
        /// Runs after checkForUpdates_DoWork finishes. Any exception here, including an unreadable
        /// result, is caught and ignored, so a failed check never interrupts the wizard.
        /// </summary>
        private void checkForUpdates_RunWorkerCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    string http = e.Result.ToString();
                    if (!string.IsNullOrEmpty(http))
                    {
                        Version result;
                        Version version;
                        Version skip;
                        // Versions are compared part by part, so "2.10" is newer than "2.9.1". A
                        // version that cannot be read counts as 0.0.
                        string progver = ProgrammInfo.Instance.Version;
                        string servver = http;
                        string skipver = BaseSettings<VersionSettings>.GetSettings().SkipVersion;
                        // Check input
                        if (!Version.TryParse(progver, out result)) result = new Version();
                        if (!Version.TryParse(servver, out version)) version = new Version();
                        if (!Version.TryParse(skipver, out skip)) skip = new Version();
                        // Check
                        if (version > skip && version > result)
                        {
                            // The form receives the raw server string, not the parsed Version.
                            NewVersionForm form = new NewVersionForm(http);
                            form.Show(this);
                        }
                    }
                }
            }
            catch{ }
        }

        /// <summary>
        /// Runs on the worker thread. Any network or download error is swallowed and leaves Result
        /// as an empty string, which the completion handler treats as "no update".
        /// </summary>
        private void checkForUpdates_DoWork(object sender, DoWorkEventArgs e)
        {
            string http = "";
            try
            {
                // Connect
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    // The query carries the product code and the running version.
                    string downloadString = "http://" + Constants.Address + "/home/checkforupdates" + String.Format("?code={0}&version={1}", ProgrammInfo.Instance.Product, ProgrammInfo.Instance.Version);
                    string str = wc.DownloadString(downloadString);
                    if (!string.IsNullOrEmpty(str))
                    {
                        http = str;
                    }
                }
            }
            catch { }
            e.Result = http; 
        }

        protected override void OnLoad(EventArgs e)
        {
            checkForUpdates = new BackgroundWorker();
            checkForUpdates.DoWork += new DoWorkEventHandler(checkForUpdates_DoWork);
            checkForUpdates.RunWorkerCompleted += new RunWorkerCompletedEventHandler(checkForUpdates_RunWorkerCompleted);
            // The worker is started before base.OnLoad, so the check runs while the form finishes
            // loading.
            checkForUpdates.RunWorkerAsync();

            base.OnLoad(e);
        }

        IContainer components = null;

        #endregion 
        
        /// <summary>
        /// Public and callable more than once (see finishStep_ReInitApp). Each call creates fresh
        /// step instances and clears Wizard before adding them, so steps from an earlier run are
        /// not kept.
        /// </summary>
        public void Init()
        {
            #region Init Wizard

            // Welcome step
            welcomeStep = new ucWelcomeStep();
            // The welcome step has no BackStep, so it is the start of the chain.
            welcomeStep.NextStep = typeof(ucRegistrationStep);
            // Registration
            registrationStep = new ucRegistrationStep();
            registrationStep.BackStep = typeof(ucWelcomeStep);
            registrationStep.NextStep = typeof(ucCameraTypesStep);
            // Camera types step
            cameraTypesStep = new ucCameraTypesStep();
            cameraTypesStep.StepTitle = StringTranslator.Translate("Step 1 of 7: Select your camera");
            cameraTypesStep.StepTitleDescription = StringTranslator.Translate("File types that should be searched for and converted:");
            cameraTypesStep.StepBottomText = StringTranslator.Translate("Select your camera and click Next to continue...");
            // Hooked here so the explorer filter is rebuilt from the user's camera choice each
            // time they move forward.
            cameraTypesStep.BeforeStepChange += cameraTypesStep_BeforeStepChange;
            cameraTypesStep.BackStep = typeof(ucRegistrationStep);
            cameraTypesStep.NextStep = typeof(ucExplorerStep<FileItem>);
            // Explorer Step
            explorerStep = new ucExplorerStep<FileItem>(true, true, "*.*", false);
            explorerStep.StepTitle = StringTranslator.Translate("Step 2 of 7: Select raw photos");
            explorerStep.BackStep = typeof(ucCameraTypesStep);
            explorerStep.NextStep = typeof(ucTargetFolderStep);
            explorerStep.AfterStepChange += explorerStep_AfterStepChange;
            // Target Folder Step
            targetStep = new ucTargetFolderStep(true, false);
            targetStep.StepTitle = StringTranslator.Translate("Step 3 of 7: Where will save files");
            targetStep.BackStep = typeof(ucExplorerStep<FileItem>);
            targetStep.NextStep = typeof(ucWhiteBalanceStep);
            // WhiteBalance Step
            whitebalanceStep = new ucWhiteBalanceStep();
            whitebalanceStep.StepTitle = StringTranslator.Translate("Step 4 of 7: Color Balance");
            whitebalanceStep.StepTitleDescription = StringTranslator.Translate("The automatic adjustment of the intensities of the colors");
            whitebalanceStep.StepBottomText = StringTranslator.Translate("Click Next to continue...");
            whitebalanceStep.BackStep = typeof(ucTargetFolderStep);
            whitebalanceStep.NextStep = typeof(ucPhotoResizeStep);
            // Resize Step
            resizeStep = new ucPhotoResizeStep();
            resizeStep.StepTitle = StringTranslator.Translate("Step 5 of 7: Resize settings");
            resizeStep.StepTitleDescription = StringTranslator.Translate("Resizing multiple images");
            resizeStep.StepBottomText = StringTranslator.Translate("Click Next to continue...");
            resizeStep.BackStep = typeof(ucWhiteBalanceStep);
            resizeStep.NextStep = typeof(ucProgressStep);
            // Progress Step
            progressStep = new ucProgressStep();
            progressStep.StepTitle = StringTranslator.Translate("Step 6 of 7: Conversion"); 
            progressStep.BackStep = typeof(ucPhotoResizeStep);
            progressStep.NextStep = typeof(ucFinishStep);
            // Finish Step
            finishStep = new ucFinishStep();
            finishStep.StepTitle = StringTranslator.Translate("Step 7 of 7: Task completed");
            finishStep.BackStep = typeof(ucProgressStep);
            finishStep.ReInitApp += finishStep_ReInitApp;
            finishStep.OnLoadStep += finishStep_OnLoadStep;
            // Init steps of task
            Wizard.Clear();
            Wizard.AddStep(welcomeStep);
            Wizard.AddStep(registrationStep);
            Wizard.AddStep(cameraTypesStep);
            Wizard.AddStep(explorerStep);
            Wizard.AddStep(targetStep);
            Wizard.AddStep(whitebalanceStep);
            Wizard.AddStep(resizeStep);
            Wizard.AddStep(progressStep);
            Wizard.AddStep(finishStep);

            #endregion 
        }

        /// <summary>
        /// Only forward moves copy the file list. Going back leaves the progress step's previous
        /// list in place.
        /// </summary>
        private void explorerStep_AfterStepChange(ucStep step, bool next)
        {
            if (next)
            {
                progressStep.Files = explorerStep.Files;
            }
        }

        /// <summary>
        /// Runs before the camera step is left. It never sets cancel, so navigation always
        /// proceeds. Moving forward with cr2 and nef checked reinitialises the explorer with
        /// "*.cr2|*.nef".
        /// </summary>
        private void cameraTypesStep_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            if (next)
            {
                string extensions = cameraTypesStep.GetExtensions();
                explorerStep.ReInitExplorer(true, true, extensions, false);
            }
        }

        /// <summary>
        /// Uses the folder the progress step last wrote to. If that is null or empty, it falls back
        /// to the target folder from saved settings.
        /// </summary>
        private void finishStep_OnLoadStep(ucStep step)
        {
            string lastfolder = progressStep.LastFolder;
            this.finishStep.TargetFolder = (string.IsNullOrEmpty(lastfolder) ? BaseSettings<TargetFolderSettings>.GetSettings().TargetFolder : lastfolder);
        }

        /// <summary>
        /// Restarts the wizard by rebuilding all steps through Init.
        /// </summary>
        private void finishStep_ReInitApp(object sender, EventArgs e)
        {
            Init();
        }

        #region Code Structure
        
        protected override void Dispose(bool disposing) 
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the wizard's colours and splash image and places the link label at the bottom left.
        /// The closing SetChildIndex calls move the label to index 0 last, so it is drawn above the
        /// wizard.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ucLinkLabel1 = new CommonLibrary.Components.ucLinkLabel();
            this.SuspendLayout();
            // 
            // Wizard
            // 
            this.Wizard.LeftSplashBottomBackGround = System.Drawing.Color.Black;
            this.Wizard.LeftSplashImageCenter = global::UltimateRawPhotoConverter.Properties.Resources.center;
            this.Wizard.LeftSplashTopBackGround = System.Drawing.Color.Black;
            this.Wizard.Size = new System.Drawing.Size(784, 561);
            this.Wizard.StepControlsBorderColorDark = System.Drawing.SystemColors.ControlDark;
            this.Wizard.StepHeadColor = System.Drawing.Color.White;
            this.Wizard.StepHeaderBorderColor = System.Drawing.Color.LightGray;
            this.Wizard.StepHeadTextColor = System.Drawing.SystemColors.ControlText;
            // 
            // ucLinkLabel1
            // 
            this.ucLinkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ucLinkLabel1.BackColor = System.Drawing.Color.Black;
            this.ucLinkLabel1.ForeColor = System.Drawing.Color.White;
            this.ucLinkLabel1.Location = new System.Drawing.Point(12, 485);
            this.ucLinkLabel1.Name = "ucLinkLabel1";
            this.ucLinkLabel1.Size = new System.Drawing.Size(118, 13);
            this.ucLinkLabel1.TabIndex = 1;
            this.ucLinkLabel1.Text = "vendor.example";
            this.ucLinkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ucLinkLabel1.Url = "http://vendor.example";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.ucLinkLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Main Form";
            this.Controls.SetChildIndex(this.Wizard, 0);
            this.Controls.SetChildIndex(this.ucLinkLabel1, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
