// Stand-in for the DevExpress WinForms utility types (appearance, images, menus, look-and-feel) that the client controls (SnapMgrCoreClient) and the snap-in (SmhvUISnapin) call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Near }

    public enum Locations { Default, Left, Top, Right, Bottom }

    public enum GroupElementLocation { Default, AfterText }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class AppearanceObject
    {
        private AppearanceOptions options = new AppearanceOptions();

        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public AppearanceOptions Options { get { return options; } }

        /// <summary>
        /// Fills with BackColor alone; BackColor2 adds no gradient here, unlike DevExpress.
        /// </summary>
        public void FillRectangle(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds)
        {
            using (Brush brush = new SolidBrush(BackColor))
            {
                cache.Graphics.FillRectangle(brush, bounds);
            }
        }

        /// <summary>
        /// Always the same format, centred vertically with an ellipsis, unlike DevExpress, which
        /// builds it from the appearance's text options.
        /// </summary>
        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            return format;
        }
    }

    public class AppearanceDefaultInfo
    {
        internal AppearanceDefaultInfo(string name, AppearanceObject defaultAppearance)
        {
            Name = name;
            DefaultAppearance = defaultAppearance;
        }

        public string Name { get; private set; }
        public AppearanceObject DefaultAppearance { get; private set; }
    }

    public class ImageCollection : Component
    {
        private ImageList list = new ImageList();

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public ImageList.ImageCollection Images { get { return list.Images; } }
        public Color TransparentColor { get { return list.TransparentColor; } set { list.TransparentColor = value; } }
        internal ImageList ImageList { get { return list; } }

        public void AddImage(Image image)
        {
            list.Images.Add(image);
        }
    }

    public class ToolTipItem
    {
        private AppearanceObject appearance = new AppearanceObject();

        public string Text { get; set; }
        public AppearanceObject Appearance { get { return appearance; } }
    }

    public class SuperToolTipSetupArgs
    {
        private ToolTipItem title = new ToolTipItem();
        private ToolTipItem contents = new ToolTipItem();

        public DefaultBoolean AllowHtmlText { get; set; }
        public ToolTipItem Title { get { return title; } }
        public ToolTipItem Contents { get { return contents; } }
    }

    public class SuperToolTip
    {
        internal string Title;
        internal string Text;

        /// <summary>
        /// Keeps only the two texts; item appearances and AllowHtmlText are dropped.
        /// </summary>
        public void Setup(SuperToolTipSetupArgs args)
        {
            Title = args.Title.Text;
            Text = args.Contents.Text;
        }
    }

    // The controller raises no GetActiveObjectInfo here, so no info is ever shown.
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
        }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipController : Component
    {
        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class DXSubMenuItem : DXMenuItem
    {
        private List<DXMenuItem> items = new List<DXMenuItem>();

        public List<DXMenuItem> Items { get { return items; } }
    }

    // The menu a grid or tree offers before its context menu opens; this one starts empty.
    public class DXPopupMenu : DXSubMenuItem
    {
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal, Disabled }

    // Brushes made during one paint, disposed with it.
    public class GraphicsCache : IDisposable
    {
        private List<Brush> brushes = new List<Brush>();

        public GraphicsCache(PaintEventArgs e)
        {
            Graphics = e.Graphics;
        }

        public Graphics Graphics { get; private set; }

        /// <summary>
        /// Each call makes a new brush, even for a colour already asked for, unlike DevExpress,
        /// which reuses one cached brush per colour.
        /// </summary>
        public Brush GetSolidBrush(Color color)
        {
            Brush brush = new SolidBrush(color);
            brushes.Add(brush);
            return brush;
        }

        public void FillRectangle(Brush brush, Rectangle rect)
        {
            Graphics.FillRectangle(brush, rect);
        }

        public void Dispose()
        {
            foreach (Brush brush in brushes)
            {
                brush.Dispose();
            }
            brushes.Clear();
        }
    }

    public class ObjectInfoArgs
    {
        public ObjectState State { get; set; }
    }

    public class BorderObjectInfoArgs : ObjectInfoArgs
    {
        /// <summary>
        /// The cache and appearance arguments are ignored; only Bounds is kept.
        /// </summary>
        public BorderObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
        {
            Bounds = bounds;
        }

        public Rectangle Bounds { get; private set; }
    }

    public class ObjectPainter
    {
        // Draws a plain border; skins are not drawn.
        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs args)
        {
            BorderObjectInfoArgs border = args as BorderObjectInfoArgs;
            if (border != null)
            {
                // The painter argument is not called here; DevExpress draws through it.
                ControlPaint.DrawBorder3D(cache.Graphics, border.Bounds, Border3DStyle.RaisedInner);
            }
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum ActiveLookAndFeelStyle { Flat, Skin }

    public class UserLookAndFeel
    {
        private static UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();

        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }

        // Skins are not drawn: the active style is always a plain one.
        public UserLookAndFeel ActiveLookAndFeel { get { return this; } }
        public ActiveLookAndFeelStyle ActiveStyle { get { return ActiveLookAndFeelStyle.Flat; } }
    }

    public static class LookAndFeelHelper
    {
        /// <summary>
        /// Gives the colour back unchanged; DevExpress maps it to the active skin's colour.
        /// </summary>
        public static Color GetSystemColor(UserLookAndFeel lookAndFeel, Color color)
        {
            return color;
        }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    public class SkinTextBorderPainter : DevExpress.Utils.Drawing.ObjectPainter
    {
        public SkinTextBorderPainter(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
        }
    }
}
