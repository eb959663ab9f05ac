/*
 * Adjusts the DevExpress Wizard97 layout model: it gives five title and page appearance defaults a
 * bold 9-point Tahoma font and reshapes the page, title and header image bounds.
 * UpdateNavBarPosition reads the header, selected page and client bounds from this model and sizes
 * the navigation panel held by the view info. It casts ViewInfo to SMWizardViewInfo, so this model
 * must be built with that view info type.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DevExpress.XtraWizard.ViewInfo;

namespace SnapMgrCoreClient
{
    public class SMWizard97Model : Wizard97Model
    {
        public SMWizard97Model(WizardViewInfo viewInfo)
            : base(viewInfo)
        {
        }

        public override AppearanceDefaultInfo[] GetAppearanceDefault()
        {
            AppearanceDefaultInfo[] result = base.GetAppearanceDefault();
            // Only the five appearance names matched below get a new bold Tahoma font; every other
            // entry keeps the default that the base returned.
            foreach (AppearanceDefaultInfo info in result)
            {
                if (info.Name == AppearanceName.AeroWizardTitle)
                {
                    info.DefaultAppearance.Font = new Font("Tahoma", 9, FontStyle.Bold);
                }
                if (info.Name == AppearanceName.ExteriorPage)
                {
                    info.DefaultAppearance.Font = new Font("Tahoma", 9, FontStyle.Bold);
                }
                if (info.Name == AppearanceName.ExteriorPageTitle)
                {
                    info.DefaultAppearance.Font = new Font("Tahoma", 9, FontStyle.Bold);
                }
                if (info.Name == AppearanceName.Page)
                {
                    info.DefaultAppearance.Font = new Font("Tahoma", 9, FontStyle.Bold);
                }
                if (info.Name == AppearanceName.PageTitle)
                {
                    info.DefaultAppearance.Font = new Font("Tahoma", 9, FontStyle.Bold);
                }
            }
            return result;
        }

        public void UpdateNavBarPosition()
        {
            // navbar相对模拟对话框的offset
            int left = 0;

            // 相对于head bottom的offset
            int top = 0;

            Rectangle headerBound = GetInteriorHeaderBounds();
            // The panel starts at the header's bottom edge, so it sits directly below the header.
            top = headerBound.Bottom;

            Rectangle rect1 = GetExteriorPageBounds(Wizard.SelectedPage);
            // The panel stops 16 pixels short of the selected page's left edge; for example, a
            // page X of 180 gives a width of 164.
            int width = rect1.X - 16;

            Rectangle buttonRect = GetClientRectangle();
            int height = buttonRect.Height + 16 + 44; //底部按钮高度+模拟对话框borderderwidth＋gap

            // The cast throws if ViewInfo is not an SMWizardViewInfo.
            PanelControl panel = ((SMWizardViewInfo)ViewInfo).NavBarControl;

            panel.Bounds = new System.Drawing.Rectangle(left, top, width, height);
        }

        /// <summary>
        /// Calculates the content area bounds for the neccessary WizardPage.
        /// </summary>      
        public override System.Drawing.Rectangle GetInteriorPageBounds(BaseWizardPage page)
        {
            System.Drawing.Rectangle r = GetExteriorPageBounds(page);
            // The whole rectangle moves 12 pixels left with its width kept, so the right edge also
            // shifts 12 pixels left.
            r.X = r.X - 12;
            return r;
        }

        public override System.Drawing.Rectangle GetExteriorTitleBounds()
        {
            // The exterior title reuses the interior header area rather than a separate region.
            return GetInteriorHeaderBounds();
        }

        public override System.Drawing.Rectangle GetInteriorHeaderImageBounds()
        {
            System.Drawing.Rectangle r = GetInteriorHeaderBounds();
            int dy = 4;
            // The image is a 61x61 square set 16 pixels in from the header's right edge and 2
            // pixels below its top; for example, a header Right of 500 gives X = 423.
            r.X = r.Right - 16 - 61;
            r.Y = r.Top + dy / 2;
            r.Size = new System.Drawing.Size(61, 61);
            return r;
        }

        public override System.Drawing.Rectangle GetExteriorImageBounds()
        {
            // An empty rectangle leaves no area for the exterior image.
            return Rectangle.Empty;
        }
    }
}
