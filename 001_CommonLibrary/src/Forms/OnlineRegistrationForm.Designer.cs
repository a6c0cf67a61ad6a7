using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Components;
using CommonLibrary.Properties;

namespace CommonLibrary.Forms
{
    partial class OnlineRegistrationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lbEmail;
        private TextBox tbEmail;
        private TextBox tbCode;
        private Label lbOnlineCode;
        private ucBufferedPanel ucBufferedPanel1;
        private ucHorizontalSeparator ucHorizontalSeparator1;
        private Button btnEnterKey;
        private Button btnCancel;
        private Button btnOfflineRegistration;
        private ucLabel lblRegistration;
        private ucLabel lblDescription;
        private ucBufferedPanel ucBufferedPanel2;
        private ucHorizontalSeparator ucHorizontalSeparator2;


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
            this.lbEmail = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.lbOnlineCode = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ucHorizontalSeparator2 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.ucBufferedPanel2 = new CommonLibrary.Components.ucBufferedPanel();
            this.lblDescription = new CommonLibrary.Components.ucLabel();
            this.lblRegistration = new CommonLibrary.Components.ucLabel();
            this.ucHorizontalSeparator1 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.ucBufferedPanel1 = new CommonLibrary.Components.ucBufferedPanel();
            this.btnOfflineRegistration = new System.Windows.Forms.Button();
            this.btnEnterKey = new System.Windows.Forms.Button();
            this.ucBufferedPanel2.SuspendLayout();
            this.ucBufferedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbEmail
            // 
            this.lbEmail.Location = new System.Drawing.Point(15, 108);
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Size = new System.Drawing.Size(101, 13);
            this.lbEmail.TabIndex = 0;
            this.lbEmail.Text = "E-mail";
            this.lbEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(122, 108);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(242, 20);
            this.tbEmail.TabIndex = 1;
            this.tbEmail.TextChanged += new System.EventHandler(this.tbEmail_TextChanged);
            // 
            // tbCode
            // 
            this.tbCode.Location = new System.Drawing.Point(122, 134);
            this.tbCode.MaxLength = 8;
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(242, 20);
            this.tbCode.TabIndex = 2;
            this.tbCode.TextChanged += new System.EventHandler(this.tbCode_TextChanged);
            // 
            // lbOnlineCode
            // 
            this.lbOnlineCode.Location = new System.Drawing.Point(12, 137);
            this.lbOnlineCode.Name = "lbOnlineCode";
            this.lbOnlineCode.Size = new System.Drawing.Size(104, 31);
            this.lbOnlineCode.TabIndex = 3;
            this.lbOnlineCode.Text = "Online code";
            this.lbOnlineCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ucHorizontalSeparator2
            // 
            this.ucHorizontalSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucHorizontalSeparator2.Location = new System.Drawing.Point(0, 59);
            this.ucHorizontalSeparator2.Name = "ucHorizontalSeparator2";
            this.ucHorizontalSeparator2.Size = new System.Drawing.Size(423, 2);
            this.ucHorizontalSeparator2.TabIndex = 10;
            // 
            // ucBufferedPanel2
            // 
            this.ucBufferedPanel2.BackgroundImage = ((System.Drawing.Image)(Resources.minibg));
            this.ucBufferedPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucBufferedPanel2.Controls.Add(this.lblDescription);
            this.ucBufferedPanel2.Controls.Add(this.lblRegistration);
            this.ucBufferedPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucBufferedPanel2.Location = new System.Drawing.Point(0, 0);
            this.ucBufferedPanel2.Name = "ucBufferedPanel2";
            this.ucBufferedPanel2.Size = new System.Drawing.Size(423, 59);
            this.ucBufferedPanel2.TabIndex = 9;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.ForeColor = System.Drawing.Color.Black;
            this.lblDescription.Location = new System.Drawing.Point(6, 29);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(252, 13);
            this.lblDescription.TabIndex = 8;
            this.lblDescription.Text = "Please, enter your email and online registration code";
            // 
            // lblRegistration
            // 
            this.lblRegistration.AutoSize = true;
            this.lblRegistration.BackColor = System.Drawing.Color.Transparent;
            this.lblRegistration.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegistration.ForeColor = System.Drawing.Color.Black;
            this.lblRegistration.Location = new System.Drawing.Point(5, 9);
            this.lblRegistration.Name = "lblRegistration";
            this.lblRegistration.Size = new System.Drawing.Size(156, 20);
            this.lblRegistration.TabIndex = 7;
            this.lblRegistration.Text = "Online registration";
            // 
            // ucHorizontalSeparator1
            // 
            this.ucHorizontalSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucHorizontalSeparator1.Location = new System.Drawing.Point(0, 199);
            this.ucHorizontalSeparator1.Name = "ucHorizontalSeparator1";
            this.ucHorizontalSeparator1.Size = new System.Drawing.Size(423, 2);
            this.ucHorizontalSeparator1.TabIndex = 5;
            this.ucHorizontalSeparator1.Visible = false;
            // 
            // ucBufferedPanel1
            // 
            this.ucBufferedPanel1.Controls.Add(this.btnOfflineRegistration);
            this.ucBufferedPanel1.Controls.Add(this.btnCancel);
            this.ucBufferedPanel1.Controls.Add(this.btnEnterKey);
            this.ucBufferedPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucBufferedPanel1.Location = new System.Drawing.Point(0, 201);
            this.ucBufferedPanel1.Name = "ucBufferedPanel1";
            this.ucBufferedPanel1.Size = new System.Drawing.Size(423, 50);
            this.ucBufferedPanel1.TabIndex = 4;
            // 
            // btnOfflineRegistration
            // 
            this.btnOfflineRegistration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOfflineRegistration.Location = new System.Drawing.Point(9, 15);
            this.btnOfflineRegistration.Name = "btnOfflineRegistration";
            this.btnOfflineRegistration.Size = new System.Drawing.Size(133, 23);
            this.btnOfflineRegistration.TabIndex = 5;
            this.btnOfflineRegistration.Text = "&Offline registration";
            this.btnOfflineRegistration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOfflineRegistration.UseVisualStyleBackColor = true;
            this.btnOfflineRegistration.Click += new System.EventHandler(this.btnOfflineRegistration_Click);
            // 
            // btnEnterKey
            // 
            this.btnEnterKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnterKey.Location = new System.Drawing.Point(226, 15);
            this.btnEnterKey.Name = "btnEnterKey";
            this.btnEnterKey.Size = new System.Drawing.Size(88, 23);
            this.btnEnterKey.TabIndex = 3;
            this.btnEnterKey.Text = "&Enter";
            this.btnEnterKey.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEnterKey.UseVisualStyleBackColor = true;
            this.btnEnterKey.Click += new System.EventHandler(this.btnEnterKey_Click);
            // 
            // OnlineRegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(423, 251);
            this.Controls.Add(this.ucHorizontalSeparator2);
            this.Controls.Add(this.ucBufferedPanel2);
            this.Controls.Add(this.ucHorizontalSeparator1);
            this.Controls.Add(this.ucBufferedPanel1);
            this.Controls.Add(this.lbOnlineCode);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.lbEmail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OnlineRegistrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Online Registration";
            this.ucBufferedPanel2.ResumeLayout(false);
            this.ucBufferedPanel2.PerformLayout();
            this.ucBufferedPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
