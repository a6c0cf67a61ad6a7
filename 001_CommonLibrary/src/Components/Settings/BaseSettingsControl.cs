/*
 * Gives every settings page a 60-pixel header docked at the top, holding a 32-pixel icon and a
 * bold title label. FormTitle and Ico read and write those header controls directly. Load and Save
 * do nothing here, and each page overrides them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonLibrary.Components.Settings
{
    /// <summary>
    /// Base of the settings pages: a header with Ico and FormTitle above the page's own controls.
    /// </summary>
    public class BaseSettingsControl : UserControl, IBaseSettingsControl
    {
        private ucBufferedPanel pnlHeader;
        private PictureBox pbIco;
        private ucLabel lblFormTitle;

        public string Title { get; set; }
        public int Index { get; set; }

        public string FormTitle
        {
            get { return lblFormTitle.Text; }
            set { lblFormTitle.Text = value; }
        }

        public Image Ico
        {
            get { return pbIco.Image; }
            set { pbIco.Image = value; }
        }

        public BaseSettingsControl()
        {
            pnlHeader = new ucBufferedPanel();
            pbIco = new PictureBox();
            lblFormTitle = new ucLabel();
            pbIco.Location = new Point(20, 14);
            pbIco.Size = new Size(32, 32);
            pbIco.SizeMode = PictureBoxSizeMode.Zoom;
            lblFormTitle.AutoSize = true;
            lblFormTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            lblFormTitle.Location = new Point(60, 20);
            pnlHeader.Controls.Add(pbIco);
            pnlHeader.Controls.Add(lblFormTitle);
            // Docking at the top with a fixed Height of 60 makes the header span the page's full
            // width, whatever size the page is given.
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Height = 60;
            Controls.Add(pnlHeader);
        }

        /// <summary>
        /// The new modifier hides UserControl's Load event by name, so a call through a
        /// BaseSettingsControl or IBaseSettingsControl reference reaches this method.
        /// </summary>
        public new virtual void Load()
        {
        }

        public virtual void Save()
        {
        }
    }
}
