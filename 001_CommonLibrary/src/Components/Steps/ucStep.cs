using System;
using System.Windows.Forms;

namespace CommonLibrary.Components.Steps
{
    public delegate void BeforeStepChangeHandler(ucStep step, bool next, ref bool cancel);
    public delegate void AfterStepChangeHandler(ucStep step, bool next);
    public delegate void LoadStepHandler(ucStep step);

    /// <summary>
    /// One page of the wizard. Steps are linked by type: NextStep and BackStep name the types of
    /// the steps that Next and Back lead to; null means there is none.
    /// </summary>
    public class ucStep : UserControl
    {
        public Type NextStep { get; set; }
        public Type BackStep { get; set; }
        public string StepTitle { get; set; }
        public string StepTitleDescription { get; set; }
        public string StepBottomText { get; set; }

        /// <summary>Raised on the step being left, before the change; setting cancel keeps it.</summary>
        public event BeforeStepChangeHandler BeforeStepChange;
        /// <summary>Raised on the step that was left, after the change.</summary>
        public event AfterStepChangeHandler AfterStepChange;
        /// <summary>Raised on the step that is entered, before ShowStep.</summary>
        public event LoadStepHandler OnLoadStep;

        public ucStep()
        {
            StepTitle = "";
            StepTitleDescription = "";
            StepBottomText = "";
        }

        /// <summary>
        /// Called by the wizard each time the step is entered, after its buttons are set.
        /// </summary>
        public virtual void ShowStep()
        {
            Show();
        }

        public ucWizard GetWizard()
        {
            Control control = Parent;
            while (control != null && !(control is ucWizard))
                control = control.Parent;
            return control as ucWizard;
        }

        internal bool RaiseBeforeStepChange(bool next)
        {
            bool cancel = false;
            if (BeforeStepChange != null) BeforeStepChange(this, next, ref cancel);
            return cancel;
        }

        internal void RaiseAfterStepChange(bool next)
        {
            if (AfterStepChange != null) AfterStepChange(this, next);
        }

        internal void RaiseOnLoadStep()
        {
            if (OnLoadStep != null) OnLoadStep(this);
        }
    }
}
