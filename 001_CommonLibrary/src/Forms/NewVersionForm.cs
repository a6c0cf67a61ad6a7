/*
 * Shows the running version next to an offered new version and lets the user either download the
 * new build or skip it. Labels are first translated by the Load handler, then OnLoad appends the
 * version numbers. Download opens a fixed download link built from a host constant and the product
 * name. Skip stores the offered version in the version settings.
 */
using System;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;


namespace CommonLibrary.Forms
{
    public partial class NewVersionForm : Form
    {
        /// <summary>
        /// The offered version string from the constructor, shown in the label and saved when
        /// skipped.
        /// </summary>
        private string _version;

        public NewVersionForm(string version)
        {
            InitializeComponent();
            _version = version;
        }

        protected override void OnLoad(EventArgs e)
        {
            // This must run first: it raises Load, whose handler overwrites the labels with
            // translated text, so appending before it would lose the versions.
            base.OnLoad(e);
            lblCurrentVersion.Text = lblCurrentVersion.Text + " " + ProgrammInfo.Instance.Version;
            lblNewVersion.Text = lblNewVersion.Text + " " + _version;
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                Utils.OpenUrlSafe("https://" + Constants.Address + "/downloads/" + ProgrammInfo.Instance.Product.ToLower() + ".exe");
                this.Close();
            }
            catch { }
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            try
            {
                // The skipped version is saved to settings. If saving throws, the dialog stays
                // open and says why.
                VersionSettings.GetSettings().SkipVersion = _version;
                VersionSettings.GetSettings().Save();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Application.ProductName);
            }
        }

        /// <summary>
        /// Replaces the designer captions with translations and the title with the program title;
        /// it runs inside base.OnLoad.
        /// </summary>
        private void frmNewVersion_Load(object sender, EventArgs e)
        {
            this.Text = ProgrammInfo.Instance.Title;
            this.lblNewVersionCaption.Text = StringTranslator.Translate("Update available!");
            this.lblCurrentVersion.Text = StringTranslator.Translate("Current Version:");
            this.lblNewVersion.Text =  StringTranslator.Translate("New Version:");
            this.btnDownload.Text = StringTranslator.Translate("&Download");
            this.btnSkip.Text = StringTranslator.Translate("&Skip This Update");
        }
    }
}
