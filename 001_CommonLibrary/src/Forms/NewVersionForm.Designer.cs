using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Components;
using CommonLibrary.Properties;

namespace CommonLibrary.Forms
{
    partial class NewVersionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblNewVersionCaption;
        private Label lblCurrentVersion;
        private Label lblNewVersion;
        private Button btnDownload;
        private Button btnSkip;
        private HelpProvider helpProvider1;
        private ucBufferedPanel bpTop;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewVersionForm));
            this.btnSkip = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.lblNewVersion = new System.Windows.Forms.Label();
            this.lblCurrentVersion = new System.Windows.Forms.Label();
            this.lblNewVersionCaption = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.bpTop = new CommonLibrary.Components.ucBufferedPanel();
            this.bpTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSkip
            // 
            this.btnSkip.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSkip.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.btnSkip.Location = new System.Drawing.Point(206, 120);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(141, 28);
            this.btnSkip.TabIndex = 1;
            this.btnSkip.Text = "&Skip This Update";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.btnDownload.Location = new System.Drawing.Point(95, 120);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(105, 28);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "&Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // lblNewVersion
            // 
            this.lblNewVersion.AutoSize = true;
            this.lblNewVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.lblNewVersion.Location = new System.Drawing.Point(13, 78);
            this.lblNewVersion.Name = "lblNewVersion";
            this.lblNewVersion.Size = new System.Drawing.Size(87, 16);
            this.lblNewVersion.TabIndex = 3;
            this.lblNewVersion.Text = "New Version:";
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.AutoSize = true;
            this.lblCurrentVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.lblCurrentVersion.Location = new System.Drawing.Point(13, 62);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(102, 16);
            this.lblCurrentVersion.TabIndex = 2;
            this.lblCurrentVersion.Text = "Current Version:";
            // 
            // lblNewVersionCaption
            // 
            this.lblNewVersionCaption.AutoSize = true;
            this.lblNewVersionCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblNewVersionCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.25F);
            this.lblNewVersionCaption.ForeColor = System.Drawing.Color.Black;
            this.lblNewVersionCaption.Location = new System.Drawing.Point(12, 9);
            this.lblNewVersionCaption.Name = "lblNewVersionCaption";
            this.lblNewVersionCaption.Size = new System.Drawing.Size(149, 22);
            this.lblNewVersionCaption.TabIndex = 1;
            this.lblNewVersionCaption.Text = "Update available!";
            // 
            // bpTop
            // 
            this.bpTop.BackgroundImage = Resources.minibg2;
            this.bpTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bpTop.Controls.Add(this.lblNewVersionCaption);
            this.bpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bpTop.Location = new System.Drawing.Point(0, 0);
            this.bpTop.Name = "bpTop";
            this.bpTop.Size = new System.Drawing.Size(434, 45);
            this.bpTop.TabIndex = 10;
            // 
            // NewVersionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSkip;
            this.ClientSize = new System.Drawing.Size(434, 171);
            this.Controls.Add(this.bpTop);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.lblNewVersion);
            this.Controls.Add(this.lblCurrentVersion);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewVersionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Available";
            this.Load += new System.EventHandler(this.frmNewVersion_Load);
            this.bpTop.ResumeLayout(false);
            this.bpTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
