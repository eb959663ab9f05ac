/*
 * Builds the application's 16x16 icon set once and shares it, and maps VM storage types to node
 * icon indices. The static cache is built lazily on first use by either SetApplicationImagesList
 * or GetApplicationImage. The first copies the whole cache into a control's ImageList. The second
 * returns a single image by index. SetApplicationStripImages works on its own, filling a caller's
 * list from one resource bitmap cut into a strip. ApplicationImageConstants holds integer image
 * ids used by menus and tree nodes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SnapMgrCoreResource;
using GaldaLor.SnapManager;


namespace SnapMgrCoreClient
{
    public class ApplicationImageList
    {
        /// <summary>
        /// Shared by every caller, null until InitImages first runs, then reused as is.
        /// </summary>
        private static ImageList m_imagelist;
        public static void SetApplicationImagesList(ImageList imageList)
        {
            // Clearing first leaves the target with only the cached images, in cache order, so
            // index n there is the same icon as index n in the cache.
            imageList.Images.Clear();

            if (m_imagelist == null)
            {
                InitImages();
            }

            // Adding in enumeration order keeps the cache's indices valid in the target list.
            foreach (Image img in m_imagelist.Images)
            {
                imageList.Images.Add(img);
            }
        }

        /// <summary>
        /// The order of the Add calls fixes each icon's index, so inserting or moving one shifts
        /// every later index. Worked indices: "hosts" is at 0 and 4, "icon_host" at 1 and 3,
        /// "VM_16" at 2 and 15, and "vm_san_16", "vm_nas_16" and "vm_san_nas_mixed16" are at 17, 18
        /// and 19, for 20 images in all.
        /// </summary>
        private static void InitImages()
        {
            m_imagelist = new ImageList();

            // Set before any Add so every resource image is stored at 16x16.
            m_imagelist.ImageSize = new Size(16, 16);
            m_imagelist.TransparentColor = Color.Transparent;

            //To match the icon names in application images constants src

            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("hosts"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("icon_host"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("VM_16"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("icon_host"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("hosts"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("busy"));

            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("Dataset_16"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("Policy_16"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("VM_Delete_16"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("addserver"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("Unprotected_resources_16"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("Running_16"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("History_16"));

            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("Detail"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("DateTime"));

            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("VM_16"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("VHD"));

            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("vm_san_16"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("vm_nas_16"));
            m_imagelist.Images.Add(SnapMgrResourceAccessor.GetImage("vm_san_nas_mixed16"));
        }

        /// <summary>
        /// Sets the image of vm node based  on its storage type
        /// </summary>
        /// <param name="resType"></param>
        public static bool GetNodeImage(ResourceStorageType resType, out int SelectImageIndex, out int ImageIndex )
        {
            // Both outs get -1 before the try, so they are assigned even when the catch returns
            // false.
            SelectImageIndex = ImageIndex = -1;
            try
            {
                switch (resType)
                {
                    case ResourceStorageType.SAN:
                        SelectImageIndex = ApplicationControlImages.VM_SAN_16;
                        ImageIndex = ApplicationControlImages.VM_SAN_16;
                        break;
                    case ResourceStorageType.NAS:
                        SelectImageIndex = ApplicationControlImages.VM_NAS_16;
                        ImageIndex = ApplicationControlImages.VM_NAS_16;
                        break;
                    case ResourceStorageType.Mixed:
                        SelectImageIndex = ApplicationControlImages.VM_SAN_NAS_MIXED16;
                        ImageIndex = ApplicationControlImages.VM_SAN_NAS_MIXED16;
                        break;
                    // Any other value, including an undefined enum value cast in, gets the plain
                    // VM icon.
                    default:
                        SelectImageIndex = ApplicationControlImages.VM;
                        ImageIndex = ApplicationControlImages.VM;
                        break;
                }
                    
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Error Loading VM node image ex - " + ex.ToString());
                return false;
            }
            return true;
        }
        

        /// <summary>
        /// Builds the cache if needed and returns the image at id. Only the upper bound is checked,
        /// so an id at or past Count falls back to image 0. For example, id 25 against the 20
        /// cached images returns "hosts".
        /// </summary>
        public static Image GetApplicationImage(int id)
        {
            if (m_imagelist == null)
            {
                InitImages();
            }
            if (id < m_imagelist.Images.Count)
                return m_imagelist.Images[id];
            return m_imagelist.Images[0];
        }

        public static void SetApplicationStripImages(ImageList imageList)
        {
            imageList.Images.Clear();

            // Pure white pixels in the strip bitmap become transparent.
            Color transparentColor = Color.FromArgb(255, 255, 255);

            Bitmap bitmap = SnapMgrResourceAccessor.GetBitmap("SnapInImageList");

            imageList.TransparentColor = transparentColor;
            // AddStrip cuts the bitmap into images one ImageSize width apart. This method does not
            // set ImageSize, so the caller's list must already match the strip's cell size.
            imageList.Images.AddStrip(bitmap);
        }
    }

    /// <summary>
    /// Plain public static ints, not const or readonly, so any code can reassign them at run time.
    /// Several share a value and so show the same image: 53, 46, 5 and 9 each appear twice.
    /// </summary>
    public class ApplicationImageConstants
    {
        public static int ID_CONFIG_WIZARD_SETTINGS = 0;

        /// <summary>
        /// For TreeListToolStripMenuItem check StripImages in Resource
        /// </summary>
        public static int ID_CREATE_PROTECTION_GROUP = 56;
        public static int ID_DELETE_PROTECTION_GROUP = 53;

        // Used in Menu Items
        public static int ID_IMPORT_PROFILE = 11;
        public static int ID_MODIFY_PROTECTION_GROUP_POLICY = 46;
        public static int ID_BACKUP_PROTECTION_GROUP = 54;
        public static int ID_ADD_TO_PROTECTION_GROUP = 9;
        public static int ID_REMOVE_FROM_PROTECTION_GROUP = 10;
        public static int ID_REMOVE_PROTECTION_GROUP_POLICY = 53;
        public static int ID_ADD_PROTECTION_GROUP_POLICY = 51;
        
        public static int ID_MANAGE_HOST = 4;
        public static int ID_UNMANAGE_HOST =58;

        // Hyper-V Node
        public static int ID_HYPERV_VM = 6;
        public static int ID_HYPERV_ROOT = 7;

        public static int ID_HOST_ROOT = 8;
        public static int ID_HOST_MANAGED = 9;

        public static int ID_RESTORE_RECVOERY = 28;
        public static int ID_DELETE_RECOVERY = 22;
        public static int ID_RENAME_RECOVERY = 25;
        public static int ID_MODFIYTYPE_RECOVERY = 46;
        public static int ID_DELETE_ALL_REPORT = 21;

        // Report
        public static int ID_VIEW_REPORT = 5;
        public static int ID_BACKUP_REPORT_NODE = 15;
        public static int ID_RESTORE_REPORT_REPORT = 16;

        // Settings
        public static int ID_REPORT_SETTINGS = 5;
        public static int ID_SNAPINFO_SETTINGS = 14;
        public static int ID_NOTIFICATION_SETTINGS = 43;
        public static int ID_LICENSE_SETTINGS = 32;
        public static int ID_ADD_HOST = 17;


        public static int ID_MODIFY_PROTECTION_GROUP = 50;

        /// <summary>
        /// Same value as ID_CONFIG_WIZARD_SETTINGS, so both ids pick image 0.
        /// </summary>
        public static int ID_MOUNTVM = 0;

    }
}
