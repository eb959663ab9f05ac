using DevExpress.XtraEditors;
using DevExpress.XtraWizard.ViewInfo;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// The view info SMWizard97Model lays out: the wizard and the panel with its page list.
    /// </summary>
    public class SMWizardViewInfo : WizardViewInfo
    {
        public SMWizardViewInfo(SMWizardControl wizard)
            : base(wizard)
        {
            NavBarControl = wizard.NavBarControl;
        }

        public PanelControl NavBarControl { get; private set; }
    }
}
