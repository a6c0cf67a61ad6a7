using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Classes;

namespace CommonLibrary.Forms
{
    /// <summary>
    /// Offline registration: the user types the key the vendor sent. A key that passes RSA.Check
    /// is stored, and the program then counts as registered.
    /// </summary>
    public class RegistrationForm : Form
    {
        private Label lblKey;
        private TextBox tbKey;
        private Button btnOk;
        private Button btnCancel;

        public RegistrationForm()
        {
            InitializeComponent();
            Text = StringTranslator.Translate(Text);
            lblKey.Text = StringTranslator.Translate(lblKey.Text);
            btnOk.Text = StringTranslator.Translate(btnOk.Text);
            btnCancel.Text = StringTranslator.Translate(btnCancel.Text);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (RegistrationSettings.Register(tbKey.Text.Trim()))
            {
                MessageBox.Show(this, StringTranslator.Translate("Thank you for registering!"), Application.ProductName);
                Close();
            }
            else
            {
                MessageBox.Show(this, StringTranslator.Translate("Wrong key!"), Application.ProductName);
            }
        }

        private void InitializeComponent()
        {
            this.lblKey = new Label();
            this.tbKey = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Location = new Point(12, 12);
            this.lblKey.Text = "Registration key";
            // 
            // tbKey
            // 
            this.tbKey.Location = new Point(12, 32);
            this.tbKey.Multiline = true;
            this.tbKey.Size = new Size(396, 80);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(226, 124);
            this.btnOk.Size = new Size(88, 23);
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(320, 124);
            this.btnCancel.Size = new Size(88, 23);
            this.btnCancel.Text = "&Cancel";
            // 
            // RegistrationForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(420, 159);
            this.Controls.AddRange(new Control[] { this.lblKey, this.tbKey, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Offline Registration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
