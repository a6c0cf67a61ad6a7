/*
 * Registers the program online from an e-mail address and an 8-character code. The Enter button
 * stays disabled until both fields are valid. A click sends both values, with the lower-cased
 * product name, to a registration URL and treats the downloaded text as the key. A good key closes
 * the dialog with thanks, and a bad one leaves it open. The offline button closes this dialog and
 * opens the offline registration form.
 */
using System;
using System.Windows.Forms;
using CommonLibrary;
using CommonLibrary.Classes;
using CommonLibrary.Helpers;

namespace CommonLibrary.Forms
{
    public partial class OnlineRegistrationForm : Form
    {
        /// <summary>
        /// Enabled only when the code is exactly 8 characters, the text box's maximum, and the
        /// e-mail is non-empty; whitespace alone counts as non-empty here.
        /// </summary>
        private void SetEnterbuttonState()
        {
            btnEnterKey.Enabled = tbCode.Text.Length == 8 && !
                string.IsNullOrEmpty(tbEmail.Text);
        }

        public OnlineRegistrationForm()
        {
            InitializeComponent();
            lblRegistration.Text = StringTranslator.Translate(lblRegistration.Text);
            lblDescription.Text = StringTranslator.Translate(lblDescription.Text);
            lbEmail.Text = StringTranslator.Translate(lbEmail.Text);
            lbOnlineCode.Text = StringTranslator.Translate(lbOnlineCode.Text);
            btnEnterKey.Text = StringTranslator.Translate(btnEnterKey.Text);
            btnCancel.Text = StringTranslator.Translate(btnCancel.Text);
            btnOfflineRegistration.Text = StringTranslator.Translate(btnOfflineRegistration.Text);
            Text = StringTranslator.Translate("Online Registration");
            // Called last so the button starts disabled while both boxes are still empty.
            CenterToScreen();
            SetEnterbuttonState();
        }

        private void btnEnterKey_Click(object sender, EventArgs e)
        {
            try
            {
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    // Both inputs are trimmed first, so a pasted " abc12345 " is sent as
                    // "abc12345".
                    string key = wc.DownloadString(UrlWithCulture.GetUrl(
                        UrlWithCulture.UrlType.OnlineRegistration,
                        tbEmail.Text.Trim(),
                        tbCode.Text.Trim(),
                        ProgrammInfo.Instance.Product.ToLower()));
                    TryRegister(key);
                }
            }
            catch
            {
                // Any exception reaches this message, including one thrown while the key is
                // checked, not only network failures.
                MessageBox.Show(
                    this, 
                    StringTranslator.Translate("Cannot connect to the registration server. Please, check your internet connection"), 
                    Application.ProductName);
            }
        }

        private void TryRegister(string key)
        {
            // Only a key that passes RSA.Check is stored and closes the dialog. A wrong key keeps
            // it open for another attempt.
            if (RegistrationSettings.Register(key))
            {
                MessageBox.Show(this, StringTranslator.Translate("Thank you for registering!"), Application.ProductName);
                Close();
            }
            else
            {
                MessageBox.Show(this, StringTranslator.Translate("Wrong key!"), Application.ProductName);
            }
        }

        private void btnOfflineRegistration_Click(object sender, EventArgs e)
        {
            Close();
            // The current form is passed as owner after Close, and the offline dialog runs
            // modally.
            new RegistrationForm().ShowDialog(FindForm());
        }

        private void tbEmail_TextChanged(object sender, EventArgs e)
        {
            SetEnterbuttonState();
        }

        private void tbCode_TextChanged(object sender, EventArgs e)
        {
            SetEnterbuttonState();
        }
    }
}
