using System.Windows.Forms;
using CommonLibrary.Classes;
using CommonLibrary.Components;
using CommonLibrary.Helpers;

namespace CommonLibrary.BaseForms
{
    /// <summary>
    /// A form that holds a wizard filling it, titled with the program's title.
    /// </summary>
    public class BaseWizardForm : Form
    {
        public ucWizard Wizard { get; private set; }

        /// <summary>
        /// The program's public key (RSA key XML) that RSA.Check verifies registration keys with.
        /// </summary>
        public string ProgrammSettingsRSAKey
        {
            get { return RSA.PublicKey; }
            set { RSA.PublicKey = value; }
        }

        public BaseWizardForm()
        {
            Wizard = new ucWizard();
            Controls.Add(Wizard);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            Text = ProgrammInfo.Instance.Title;
            base.OnLoad(e);
        }
    }
}
