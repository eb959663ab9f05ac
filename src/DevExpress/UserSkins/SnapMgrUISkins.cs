/*
 * Supplies a fixed pair of strings through a read-only property.
 */
namespace DevExpress.UserSkins
{
    public class SnapMgrUISkins
    {
        public SnapMgrUISkins()
        {

        }

        public string[] SkinInfo1
        {
            get
            {
                // Each read returns a new array, so caller edits never persist.
                return new string[]{"BlueEx", "blueex."};
            }
        }
    }
}
