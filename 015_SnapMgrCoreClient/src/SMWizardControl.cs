using DevExpress.XtraWizard;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// The wizard control of every wizard here. The wizards reach its Next, Back and Finish
    /// buttons through the non-public fields btnNext, btnPrev and btnFinish it inherits.
    /// </summary>
    public class SMWizardControl : WizardControl
    {
        /// <summary>
        /// Set while a wizard adds or removes pages, so that those changes are not taken for the
        /// user's moves.
        /// </summary>
        public bool bDisablePageRemoveEvent;
    }
}
