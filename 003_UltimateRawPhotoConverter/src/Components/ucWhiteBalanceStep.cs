using System.Windows.Forms;
using CommonLibrary.Components.Steps;

namespace UltimateRawPhotoConverter.Components
{
    /// <summary>
    /// The colour balance step: the ucColorBalanceSettings page, loaded from Settings each time
    /// the step is shown and saved when it is left.
    /// </summary>
    public class ucWhiteBalanceStep : ucStep
    {
        private ucColorBalanceSettings colorBalance;

        public ucWhiteBalanceStep()
        {
            colorBalance = new ucColorBalanceSettings();
            // The step takes the page's size first, so the page's anchored controls keep their
            // margins when it fills the step.
            Size = colorBalance.Size;
            colorBalance.Dock = DockStyle.Fill;
            Controls.Add(colorBalance);
            BeforeStepChange += ucWhiteBalanceStep_BeforeStepChange;
        }

        public override void ShowStep()
        {
            colorBalance.Load();
            base.ShowStep();
        }

        private void ucWhiteBalanceStep_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            colorBalance.Save();
        }
    }
}
