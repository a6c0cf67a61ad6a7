using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Components.Settings;

namespace CommonLibrary.Forms
{
    /// <summary>
    /// The settings dialog: the pages listed by Index with Title and Ico, the selected one beside
    /// the list. OK saves every page; Cancel leaves the stored values as they were.
    /// </summary>
    public class SettingsForm : Form
    {
        private ListView lvPages;
        private ImageList ilIcons;
        private Panel pnlPage;
        private Button btnOk;
        private Button btnCancel;
        private List<IBaseSettingsControl> pages = new List<IBaseSettingsControl>();

        /// <param name="pageTypes">Types of the pages, each an IBaseSettingsControl control.</param>
        public SettingsForm(Type[] pageTypes)
        {
            InitializeComponent();
            Text = StringTranslator.Translate(Text);
            btnOk.Text = StringTranslator.Translate(btnOk.Text);
            btnCancel.Text = StringTranslator.Translate(btnCancel.Text);

            foreach (Type type in pageTypes)
                pages.Add((IBaseSettingsControl)Activator.CreateInstance(type));
            pages.Sort((a, b) => a.Index.CompareTo(b.Index));
            foreach (IBaseSettingsControl page in pages)
            {
                page.Load();
                ((Control)page).Dock = DockStyle.Fill;
                if (page.Ico != null) ilIcons.Images.Add(page.Ico);
                lvPages.Items.Add(new ListViewItem(page.Title, page.Ico != null ? ilIcons.Images.Count - 1 : -1));
            }
            if (pages.Count > 0) lvPages.Items[0].Selected = true;
            ShowPage(0);
        }

        private void ShowPage(int index)
        {
            pnlPage.Controls.Clear();
            if (index >= 0 && index < pages.Count)
                pnlPage.Controls.Add((Control)pages[index]);
        }

        private void lvPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvPages.SelectedIndices.Count > 0) ShowPage(lvPages.SelectedIndices[0]);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (IBaseSettingsControl page in pages)
                page.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lvPages = new ListView();
            this.ilIcons = new ImageList();
            this.pnlPage = new Panel();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // ilIcons
            // 
            this.ilIcons.ColorDepth = ColorDepth.Depth32Bit;
            this.ilIcons.ImageSize = new Size(16, 16);
            // 
            // lvPages
            // 
            this.lvPages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lvPages.Columns.Add("", 170);
            this.lvPages.FullRowSelect = true;
            this.lvPages.HeaderStyle = ColumnHeaderStyle.None;
            this.lvPages.HideSelection = false;
            this.lvPages.Location = new Point(12, 12);
            this.lvPages.MultiSelect = false;
            this.lvPages.Size = new Size(180, 376);
            this.lvPages.SmallImageList = this.ilIcons;
            this.lvPages.View = View.Details;
            this.lvPages.SelectedIndexChanged += new EventHandler(this.lvPages_SelectedIndexChanged);
            // 
            // pnlPage
            // 
            this.pnlPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlPage.Location = new Point(198, 12);
            this.pnlPage.Size = new Size(560, 376);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(590, 398);
            this.btnOk.Size = new Size(80, 24);
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(678, 398);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Text = "&Cancel";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(770, 434);
            this.Controls.AddRange(new Control[] { this.lvPages, this.pnlPage, this.btnOk, this.btnCancel });
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
        }
    }
}
