using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Components;

namespace CommonLibrary.Forms
{
    /// <summary>
    /// Form used for populate user checked nodes to usual list.
    /// </summary>
    /// <typeparam name="T">Records type.</typeparam>
    public class PopulateForm<T> : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ucLabel lblSearchText;
        private Button btnCancel;
        private bool cancel = false;
        private ProgressBar pbSearch;
        private ucLabel lblFound;
        /// <summary>
        /// The files
        /// </summary>
        public Dictionary<string, T> Files { get; set; }
        /// <summary>
        /// The directories
        /// </summary>
        public Dictionary<string, DirectoryInfo> Directories { get; set; }
        /// <summary>
        /// The found text
        /// </summary>
        private string foundText = StringTranslator.Translate("Found: {0}");

        /// <summary>
        /// The checked nodes
        /// </summary>
        private List<string> CheckedNodes = new List<string>();
        /// <summary>
        /// The worker
        /// </summary>
        private System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// The file mask
        /// </summary>
        private string FileMask = "*.*";
        /// <summary>
        /// The files size
        /// </summary>
        public long FilesSize = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="PopulateForm&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="checkedNodes">The checked nodes.</param>
        /// <param name="fileMask">The file mask.</param>
        public PopulateForm(List<string> checkedNodes, string fileMask)
        {
            InitializeComponent();
            this.Text = StringTranslator.Translate(this.Text);
            this.btnCancel.Text = StringTranslator.Translate(this.btnCancel.Text);
            lblSearchText.Text = "...";
            lblFound.Text = string.Format(foundText, 0);
            DialogResult = DialogResult.Cancel;
            FormClosing += new FormClosingEventHandler(PopulateForm_FormClosing);
            FileMask = fileMask;
            CheckedNodes = checkedNodes;
            GetFiles(fileMask);
        }
        /// <summary>
        /// Handles the FormClosing event of the PopulateForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void PopulateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            cancel = true;
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// Gets the files.
        /// </summary>
        /// <param name="fileMask">The file mask.</param>
        /// <returns></returns>
        public List<string> GetFiles(string fileMask)
        {
            FilesSize = 0;
            Files = new Dictionary<string, T>();
            Directories = new Dictionary<string, DirectoryInfo>();
            worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(worker_ProgressChanged);
            // Copied before the search starts, since the worker adds to Files on its own thread.
            List<string> files = new List<string>(Files.Keys);
            worker.RunWorkerAsync();
            return files;
        }
        /// <summary>
        /// Handles the ProgressChanged event of the worker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ProgressChangedEventArgs"/> instance containing the event data.</param>
        private void worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            lblSearchText.Text = e.UserState.ToString();
            lblFound.Text = string.Format(foundText, Files.Count);
        }
        /// <summary>
        /// Handles the RunWorkerCompleted event of the worker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!cancel)
            {
                DialogResult = DialogResult.OK;
            }
            Close();
        }

        #region File search

        /// <summary>
        /// Adds the file.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="fileInfo">The file info.</param>
        private void AddFile(string key, FileInfo fileInfo)
        {
            FilesSize += fileInfo.Length;
            T record = (T)Activator.CreateInstance(typeof(T));
            FileRecordBase fileRecord = record as FileRecordBase;
            fileRecord.Extension = fileInfo.Extension;
            fileRecord.Length = fileInfo.Length;
            fileRecord.Name = fileInfo.Name;
            fileRecord.Path = fileInfo.DirectoryName;
            Files.Add(key, record);
        }
        /// <summary>
        /// Handles the DoWork event of the worker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            lock (Files)
            {
                foreach (string node in CheckedNodes)
                {
                    if (cancel)
                        break;
                    if (File.Exists(node))
                    {
                        if (!Files.ContainsKey(node))
                        {
                            AddFile(node, new FileInfo(node));
                        }
                        continue;
                    }
                    worker.ReportProgress(0, node);
                    RecursiveFindFiles(node);
                }
            }
        }
        /// <summary>
        /// Recursives the find files.
        /// </summary>
        /// <param name="path">The path.</param>
        private void RecursiveFindFiles(string path)
        {
            if (Directory.Exists(path))
            {
                try
                {
                    Directories.Add(path, new DirectoryInfo(path));
                    foreach (string ext in FileMask.Split('|'))
                    {
                        if (string.IsNullOrEmpty(ext))
                            continue;
                        foreach (string s in Directory.GetFiles(path, ext))
                        {
                            if (cancel)
                                break;
                            if (!Files.ContainsKey(s))
                            {
                                // A file that is gone or cannot be read is passed over alone,
                                // not with the rest of its folder.
                                try
                                {
                                    AddFile(s, new FileInfo(s));
                                }
                                catch (IOException ex)
                                {
                                    Log.Write(ex);
                                }
                            }
                        }
                    }
                    foreach (string dir in Directory.GetDirectories(path))
                    {
                        if (cancel)
                            break;
                        worker.ReportProgress(0, dir);
                        RecursiveFindFiles(dir);
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSearchText = new CommonLibrary.Components.ucLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbSearch = new System.Windows.Forms.ProgressBar();
            this.lblFound = new CommonLibrary.Components.ucLabel();
            this.SuspendLayout();
            // 
            // lblSearchText
            // 
            this.lblSearchText.AutoEllipsis = true;
            this.lblSearchText.Location = new System.Drawing.Point(12, 38);
            this.lblSearchText.Name = "lblSearchText";
            this.lblSearchText.Size = new System.Drawing.Size(442, 35);
            this.lblSearchText.TabIndex = 0;
            this.lblSearchText.Text = "...";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(379, 83);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbSearch
            // 
            this.pbSearch.Location = new System.Drawing.Point(12, 12);
            this.pbSearch.Name = "pbSearch";
            this.pbSearch.Size = new System.Drawing.Size(442, 23);
            this.pbSearch.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbSearch.TabIndex = 2;
            this.pbSearch.Value = 100;
            // 
            // lblFound
            // 
            this.lblFound.AutoSize = true;
            this.lblFound.Location = new System.Drawing.Point(12, 88);
            this.lblFound.Name = "lblFound";
            this.lblFound.Size = new System.Drawing.Size(49, 13);
            this.lblFound.TabIndex = 3;
            this.lblFound.Text = "Found: 0";
            // 
            // PopulateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(466, 118);
            this.Controls.Add(this.lblFound);
            this.Controls.Add(this.pbSearch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblSearchText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PopulateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search for files";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
