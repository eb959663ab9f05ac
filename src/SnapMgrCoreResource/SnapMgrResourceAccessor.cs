namespace SnapMgrCoreResource
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Reads the display text for a MessageConstants key from the string table (Strings.resx), and
    /// hands out the images the screens ask for by name. The images are blank placeholders.
    /// </summary>
    public static class SnapMgrResourceAccessor
    {
        private static readonly ResourceManager strings =
            new ResourceManager("SnapMgrCoreResource.Strings", typeof(SnapMgrResourceAccessor).Assembly);

        // Width and height of each image by name; SnapInImageList is a strip of 16x16 icons.
        private static readonly Dictionary<string, Size> imageSizes = new Dictionary<string, Size>
        {
            { "SnapInImageList", new Size(16 * 64, 16) },
            { "WizardImageCenter", new Size(164, 314) },
            { "WizardImage48x48", new Size(48, 48) },
        };

        private static readonly string[] icons =
        {
            "hosts", "icon_host", "VM_16", "busy", "Dataset_16", "Policy_16", "VM_Delete_16", "addserver",
            "Unprotected_resources_16", "Running_16", "History_16", "Detail", "DateTime", "VHD", "vm_san_16",
            "vm_nas_16", "vm_san_nas_mixed16", "stop", "start", "acknowledge", "icon_info", "icon_resume",
            "Warning", "waitrefresh", "serverInstance",
        };

        public static string GetString(string key)
        {
            return strings.GetString(key);
        }

        public static Image GetImage(string name)
        {
            return GetBitmap(name);
        }

        public static Bitmap GetBitmap(string name)
        {
            Size size;
            if (!imageSizes.TryGetValue(name, out size))
            {
                if (System.Array.IndexOf(icons, name) < 0)
                {
                    return null;
                }
                size = new Size(16, 16);
            }
            return new Bitmap(size.Width, size.Height);
        }
    }
}
