// Stand-in for the DevExpress layout control: the designer's controls keep their places, item captions and group frames are drawn.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never }

    public enum InsertLocation { Before, After }

    public enum LayoutType { Horizontal, Vertical }

    public struct Padding
    {
        public Padding(int all)
            : this(all, all, all, all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility visibility;

        internal bool Hidden;
        internal LayoutControlGroup ParentGroup;

        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get; set; }
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public int Height
        {
            get { return Size.Height; }
            set { Size = new Size(Size.Width, value); }
        }
        /// <summary>
        /// Padding, Spacing, MinSize, MaxSize and SizeConstraintsType are only stored in this stub
        /// and never change a size or place. DevExpress uses them when it calculates the layout.
        /// </summary>
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public bool AllowHotTrack { get; set; }
        public bool ShowInCustomizationForm { get; set; }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                SetHidden(value == LayoutVisibility.Never);
            }
        }

        public void HideToCustomization()
        {
            SetHidden(true);
        }

        public void RestoreFromCustomization(LayoutControlGroup group)
        {
            if (ParentGroup == null && group != null)
            {
                group.Items.Add(this);
            }
            SetHidden(false);
        }

        // Puts the item back next to the controller's target item.
        public void RestoreFromCustomization(Customization.LayoutItemDragController controller)
        {
            LayoutControlGroup group = controller.Target.ParentGroup;
            if (ParentGroup == null && group != null)
            {
                int index = group.Items.IndexOf(controller.Target);
                group.Items.Insert(controller.InsertLocation == InsertLocation.After ? index + 1 : index, this);
            }
            SetHidden(false);
        }

        internal virtual void SetHidden(bool hidden)
        {
            Hidden = hidden;
            LayoutControl owner = Owner;
            if (owner != null)
            {
                owner.Invalidate();
            }
        }

        internal LayoutControl Owner
        {
            get
            {
                BaseLayoutItem item = this;
                while (item.ParentGroup != null)
                {
                    item = item.ParentGroup;
                }
                LayoutControlGroup root = item as LayoutControlGroup;
                return root == null ? null : root.Control;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;

        public LayoutControlItem()
        {
            TextVisible = true;
        }

        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                if (control != null && Hidden)
                {
                    control.Visible = false;
                }
            }
        }

        internal override void SetHidden(bool hidden)
        {
            base.SetHidden(hidden);
            if (control != null)
            {
                control.Visible = !hidden;
            }
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    public class SplitterItem : BaseLayoutItem
    {
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        private LayoutControlGroup group;

        internal LayoutGroupItemCollection(LayoutControlGroup group)
        {
            this.group = group;
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            base.InsertItem(index, item);
            item.ParentGroup = group;
        }
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        private LayoutGroupItemCollection items;
        private AppearanceObject appearanceGroup = new AppearanceObject();
        private OptionsItemText optionsItemText = new OptionsItemText();

        internal LayoutControl Control;

        public LayoutControlGroup()
        {
            items = new LayoutGroupItemCollection(this);
            GroupBordersVisible = true;
            TextVisible = true;
        }

        public LayoutGroupItemCollection Items { get { return items; } }
        public AppearanceObject AppearanceGroup { get { return appearanceGroup; } }
        public OptionsItemText OptionsItemText { get { return optionsItemText; } }
        public bool GroupBordersVisible { get; set; }
        public Image CaptionImage { get; set; }
        public int CaptionImageIndex { get; set; }
        public GroupElementLocation ExpandButtonLocation { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public bool ShowTabPageCloseButton { get; set; }

        internal override void SetHidden(bool hidden)
        {
            base.SetHidden(hidden);
            foreach (BaseLayoutItem item in items)
            {
                item.SetHidden(hidden);
            }
        }
    }

    public class LayoutOptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; }
        public bool UseSkinIndents { get; set; }
    }

    public class LayoutOptionsFocus
    {
        public bool AllowFocusGroups { get; set; }
        public bool AllowFocusTabbedGroups { get; set; }
        public bool EnableAutoTabOrder { get; set; }
    }

    public class LayoutOptionsCustomizationForm
    {
        public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutAppearanceCollection
    {
        private AppearanceObject disabledLayoutItem = new AppearanceObject();
        private AppearanceObject disabledLayoutGroupCaption = new AppearanceObject();

        public AppearanceObject DisabledLayoutItem { get { return disabledLayoutItem; } }
        public AppearanceObject DisabledLayoutGroupCaption { get { return disabledLayoutGroupCaption; } }
    }

    // A panel that keeps the designer's positions of its controls and draws the captions of the
    // items and the frames of the groups under Root.
    public class LayoutControl : Panel, ISupportInitialize
    {
        private LayoutControlGroup root;
        private UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private LayoutOptionsView optionsView = new LayoutOptionsView();
        private LayoutOptionsFocus optionsFocus = new LayoutOptionsFocus();
        private LayoutOptionsCustomizationForm optionsCustomizationForm = new LayoutOptionsCustomizationForm();
        private LayoutAppearanceCollection appearance = new LayoutAppearanceCollection();

        public LayoutControl()
        {
            AutoScroll = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                root = value;
                if (root != null)
                {
                    root.Control = this;
                }
                Invalidate();
            }
        }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        public LayoutOptionsView OptionsView { get { return optionsView; } }
        public LayoutOptionsFocus OptionsFocus { get { return optionsFocus; } }
        public LayoutOptionsCustomizationForm OptionsCustomizationForm { get { return optionsCustomizationForm; } }
        public LayoutAppearanceCollection Appearance { get { return appearance; } }
        public bool AllowCustomizationMenu { get; set; }
        public bool UseLocalBindingContext { get; set; }

        /// <summary>
        /// BeginInit and EndInit do nothing here. Setting properties never triggers a layout pass
        /// in this stub, so there is nothing to suspend or resume.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Drawing here uses plain system pens, brushes and the panel's Font, so LookAndFeel and
        /// the Appearance objects have no effect. DevExpress paints layout items and groups through
        /// its skins and appearance settings.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root != null)
            {
                e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
                PaintItem(e.Graphics, root, root);
            }
        }

        private void PaintItem(Graphics g, BaseLayoutItem item, LayoutControlGroup top)
        {
            if (item.Hidden)
            {
                return;
            }
            LayoutControlGroup group = item as LayoutControlGroup;
            if (group != null)
            {
                if (group != top && group.GroupBordersVisible)
                {
                    g.DrawRectangle(SystemPens.ControlDark, new Rectangle(group.Location, group.Size - new Size(1, 1)));
                    if (group.TextVisible && !string.IsNullOrEmpty(group.Text))
                    {
                        using (Font bold = new Font(Font, FontStyle.Bold))
                        {
                            g.DrawString(group.Text, bold, SystemBrushes.ControlText, group.Location.X + 4, group.Location.Y + 4);
                        }
                    }
                }
                foreach (BaseLayoutItem child in group.Items)
                {
                    PaintItem(g, child, top);
                }
                return;
            }
            LayoutControlItem controlItem = item as LayoutControlItem;
            if (controlItem != null && controlItem.TextVisible && controlItem.TextSize.Width > 0 && !string.IsNullOrEmpty(controlItem.Text))
            {
                Point at = controlItem.Location;
                if (controlItem.Control != null && controlItem.TextLocation != Locations.Top)
                {
                    at = new Point(at.X + 2, controlItem.Control.Top - AutoScrollPosition.Y + 3);
                }
                g.DrawString(controlItem.Text, Font, SystemBrushes.ControlText, at);
            }
        }
    }
}

namespace DevExpress.XtraLayout.Customization
{
    public class LayoutItemDragController
    {
        /// <summary>
        /// The layoutType argument is dropped. RestoreFromCustomization then places the item only
        /// by its list index, just before or after Target. DevExpress also uses the layout type to
        /// decide whether the item goes beside the target or above or below it.
        /// </summary>
        public LayoutItemDragController(BaseLayoutItem item, BaseLayoutItem target, InsertLocation insertLocation, LayoutType layoutType)
        {
            Item = item;
            Target = target;
            InsertLocation = insertLocation;
        }

        internal BaseLayoutItem Item { get; private set; }
        internal BaseLayoutItem Target { get; private set; }
        internal InsertLocation InsertLocation { get; private set; }
    }
}
