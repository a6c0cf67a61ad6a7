using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CommonLibrary.Forms;
using CommonLibrary.Properties;

namespace CommonLibrary.Components.Steps
{
    /// <summary>
    /// A folder and file tree with check boxes. Folders are read when they are opened. On Next the
    /// checked folders and files are searched with PopulateForm for files matching the mask, and
    /// what it finds becomes Files.
    /// </summary>
    /// <typeparam name="T">Record type of the found files, a FileRecordBase.</typeparam>
    public class ucExplorerStep<T> : ucStep
    {
        private const string NotLoaded = "...";
        private TreeView tvExplorer;
        private ImageList ilIcons;
        private bool showFiles;
        private bool showHidden;

        /// <summary>The files found on the last Next, by full path.</summary>
        public Dictionary<string, T> Files { get; private set; }

        /// <summary>"*.*" or extensions joined by '|', for example "*.cr2|*.nef".</summary>
        public string FileMask { get; private set; }

        public ucExplorerStep(bool showFiles, bool showHomeFolder, string fileMask, bool showHidden)
        {
            InitializeComponent();
            StepTitleDescription = StringTranslator.Translate("Check the folders and files to convert:");
            StepBottomText = StringTranslator.Translate("Check the photos and click Next to continue...");
            Files = new Dictionary<string, T>();
            BeforeStepChange += ucExplorerStep_BeforeStepChange;
            ReInitExplorer(showFiles, showHomeFolder, fileMask, showHidden);
        }

        /// <summary>
        /// Builds the tree again.
        /// </summary>
        /// <param name="showFiles">Files matching the mask are listed in their folders, not only the folders.</param>
        /// <param name="showHomeFolder">The user's home folder is a root beside the file system roots.</param>
        /// <param name="fileMask">The files searched for and listed.</param>
        /// <param name="showHidden">Hidden folders and files are listed too.</param>
        public void ReInitExplorer(bool showFiles, bool showHomeFolder, string fileMask, bool showHidden)
        {
            this.showFiles = showFiles;
            this.showHidden = showHidden;
            FileMask = fileMask;

            tvExplorer.BeginUpdate();
            tvExplorer.Nodes.Clear();
            if (showHomeFolder)
            {
                string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                AddNode(tvExplorer.Nodes, home, home, 1);
            }
            foreach (string drive in Directory.GetLogicalDrives())
                AddNode(tvExplorer.Nodes, drive, drive, 0);
            tvExplorer.EndUpdate();
        }

        /// <param name="image">0 drive, 1 home, 2 folder, 3 file; all but files can be opened.</param>
        private void AddNode(TreeNodeCollection nodes, string path, string text, int image)
        {
            TreeNode node = nodes.Add(path, text, image, image);
            node.Tag = path;
            if (image != 3) node.Nodes.Add(NotLoaded);
        }

        private bool Listed(FileSystemInfo info)
        {
            return showHidden || (info.Attributes & FileAttributes.Hidden) == 0;
        }

        /// <summary>
        /// Reads a folder the first time it is opened; its new nodes take its check.
        /// </summary>
        private void tvExplorer_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null) return;
            node.Nodes.Clear();
            try
            {
                DirectoryInfo dir = new DirectoryInfo((string)node.Tag);
                foreach (DirectoryInfo sub in dir.GetDirectories())
                    if (Listed(sub)) AddNode(node.Nodes, sub.FullName, sub.Name, 2);
                if (showFiles)
                    foreach (string mask in FileMask.Split('|'))
                        foreach (FileInfo file in dir.GetFiles(mask))
                            if (Listed(file) && !node.Nodes.ContainsKey(file.FullName)) AddNode(node.Nodes, file.FullName, file.Name, 3);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
            foreach (TreeNode child in node.Nodes)
                child.Checked = node.Checked;
        }

        /// <summary>
        /// A check by the user is copied to every loaded node below.
        /// </summary>
        private void tvExplorer_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown) CheckChildren(e.Node);
        }

        private void CheckChildren(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = node.Checked;
                CheckChildren(child);
            }
        }

        /// <summary>
        /// The checked nodes nearest the roots; a checked folder stands for everything in it.
        /// </summary>
        private void CollectChecked(TreeNodeCollection nodes, List<string> paths)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == null) continue;
                if (node.Checked) paths.Add((string)node.Tag);
                else CollectChecked(node.Nodes, paths);
            }
        }

        /// <summary>
        /// Nothing checked, or nothing found, keeps the user on the step with a message; a
        /// cancelled search keeps the user on the step too.
        /// </summary>
        private void ucExplorerStep_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            if (!next) return;
            List<string> paths = new List<string>();
            CollectChecked(tvExplorer.Nodes, paths);
            if (paths.Count == 0)
            {
                MessageBox.Show(FindForm(), StringTranslator.Translate("Please check the folders or files to convert."), Application.ProductName);
                cancel = true;
                return;
            }
            using (PopulateForm<T> form = new PopulateForm<T>(paths, FileMask))
            {
                cancel = form.ShowDialog(FindForm()) != DialogResult.OK;
                if (!cancel && form.Files.Count == 0)
                {
                    MessageBox.Show(FindForm(), StringTranslator.Translate("No files were found in the checked folders."), Application.ProductName);
                    cancel = true;
                }
                if (!cancel) Files = form.Files;
            }
        }

        private void InitializeComponent()
        {
            this.tvExplorer = new TreeView();
            this.ilIcons = new ImageList();
            this.SuspendLayout();
            // 
            // ilIcons
            // 
            this.ilIcons.ColorDepth = ColorDepth.Depth32Bit;
            this.ilIcons.Images.AddRange(new System.Drawing.Image[] { Resources.drive, Resources.home, Resources.blue_folder, Resources.blue_document });
            // 
            // tvExplorer
            // 
            this.tvExplorer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvExplorer.CheckBoxes = true;
            this.tvExplorer.ImageList = this.ilIcons;
            this.tvExplorer.Location = new System.Drawing.Point(13, 13);
            this.tvExplorer.Size = new System.Drawing.Size(630, 437);
            this.tvExplorer.BeforeExpand += new TreeViewCancelEventHandler(this.tvExplorer_BeforeExpand);
            this.tvExplorer.AfterCheck += new TreeViewEventHandler(this.tvExplorer_AfterCheck);
            // 
            // ucExplorerStep
            // 
            this.Controls.Add(this.tvExplorer);
            this.Name = "ucExplorerStep";
            this.Size = new System.Drawing.Size(656, 458);
            this.ResumeLayout(false);
        }
    }
}
