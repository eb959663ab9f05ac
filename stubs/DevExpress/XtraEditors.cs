// Stand-in for the DevExpress XtraEditors controls that the client controls (SnapMgrCoreClient) and the snap-in (SmhvUISnapin) call, each on a plain Windows Forms control.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
        private UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        public virtual bool AllowFormSkin { get { return true; } }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraUserControl : UserControl
    {
        private UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }

    public class LabelControl : Label
    {
        private AppearanceObject appearance = new AppearanceObject();

        /// <summary>
        /// Stored only; no border is drawn, and Appearance is not applied to the label's font or
        /// colours, unlike DevExpress.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }

        public AppearanceObject Appearance { get { return appearance; } }
        public object StyleController { get; set; }

        // Vertical and None keep the designer's width; Horizontal sizes the label to its text.
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return AutoSize ? LabelAutoSizeMode.Horizontal : LabelAutoSizeMode.None; }
            // Default also turns AutoSize on and so reads back as Horizontal; Vertical does not
            // wrap the text and grow the height as it does in DevExpress.
            set { AutoSize = value == LabelAutoSizeMode.Horizontal || value == LabelAutoSizeMode.Default; }
        }
    }

    public class SimpleButton : Button
    {
        private AppearanceObject appearance = new AppearanceObject();
        private UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        /// <summary>
        /// Neither Appearance nor LookAndFeel changes how the button is drawn, unlike DevExpress.
        /// </summary>
        public AppearanceObject Appearance { get { return appearance; } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        public object StyleController { get; set; }
    }

    // A group box whose caption can be hidden; Text keeps the caption meanwhile.
    public class GroupControl : GroupBox, ISupportInitialize
    {
        private AppearanceObject appearanceCaption = new AppearanceObject();
        private string caption = string.Empty;
        private bool showCaption = true;

        public AppearanceObject AppearanceCaption { get { return appearanceCaption; } }
        public BorderStyles BorderStyle { get; set; }

        public override string Text
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                base.Text = showCaption ? caption : string.Empty;
            }
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                base.Text = value ? caption : string.Empty;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            // Every style but NoBorder becomes FixedSingle, so Flat or Style3D reads back as
            // Default, unlike DevExpress, which keeps and draws the style that was set.
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    // A text box whose EditValue and Text stay in step.
    public class TextEdit : TextBox
    {
        private static ToolTip toolTip = new ToolTip();

        private RepositoryItemTextEdit properties;
        private object editValue;
        private bool settingValue;
        private SuperToolTip superTip;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Owner = this;
        }

        internal virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        public RepositoryItemTextEdit Properties { get { return properties; } }
        public object StyleController { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

        // Shown as a plain tool tip: the title over the text.
        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set
            {
                superTip = value;
                // AllowHtmlTextInToolTip is not read, so markup shows as written, unlike
                // DevExpress, which can render it.
                toolTip.SetToolTip(this, value == null ? null : value.Title + Environment.NewLine + value.Text);
            }
        }

        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                settingValue = true;
                try
                {
                    base.Text = value == null ? string.Empty : value.ToString();
                }
                finally
                {
                    settingValue = false;
                }
                // Raised on every set, even with the same value, unlike DevExpress, which raises
                // EditValueChanged only on a change.
                OnEditValueChanged();
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!settingValue)
            {
                // Typed text becomes EditValue as a string with no check against Properties.Mask,
                // unlike DevExpress, which rejects input outside the mask.
                editValue = Text;
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            // Only the control's event fires; Properties.EditValueChanged is not raised, unlike
            // DevExpress, which raises both.
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    // A text edit whose items drop down as a menu on a click or Alt+Down.
    public class ComboBoxEdit : TextEdit
    {
        private int selectedIndex = -1;

        internal override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= Properties.Items.Count)
                {
                    value = -1;
                }
                if (selectedIndex == value)
                {
                    return;
                }
                selectedIndex = value;
                EditValue = value < 0 ? null : Properties.Items[value];
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object SelectedItem
        {
            get { return selectedIndex < 0 ? null : Properties.Items[selectedIndex]; }
            set { SelectedIndex = Properties.Items.IndexOf(value); }
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        protected override void OnEditValueChanged()
        {
            int index = Properties.Items.IndexOf(EditValue);
            if (index < 0 && EditValue != null)
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    if (Convert.ToString(Properties.Items[i]) == Text)
                    {
                        index = i;
                        break;
                    }
                }
            }
            bool changed = index != selectedIndex;
            selectedIndex = index;
            base.OnEditValueChanged();
            if (changed)
            {
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Any click in the box opens the list, unlike DevExpress, where a Standard combo opens
            // it from its drop-down button.
            ShowDropDown();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Alt && e.KeyCode == Keys.Down)
            {
                ShowDropDown();
            }
        }

        private void ShowDropDown()
        {
            if (!Enabled || Properties.Items.Count == 0)
            {
                return;
            }
            ContextMenuStrip strip = new ContextMenuStrip();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                strip.Items.Add(Convert.ToString(Properties.Items[i]), null, delegate { SelectedIndex = index; });
            }
            strip.Show(this, new Point(0, Height));
        }
    }

    public class MRUEdit : ComboBoxEdit
    {
        /// <summary>
        /// Entered values are not added to the items here, unlike DevExpress, where an MRU edit
        /// keeps them as recent entries.
        /// </summary>
        internal override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMRUEdit();
        }

        public new RepositoryItemMRUEdit Properties { get { return (RepositoryItemMRUEdit)base.Properties; } }
    }

    // A check box; with a RadioGroupIndex set, checking it clears the others of its group.
    public class CheckEdit : CheckBox
    {
        private RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            properties.Owner = this;
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool ? (bool)value : false; }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    CheckEdit other = sibling as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == properties.RadioGroupIndex)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }

        // A radio-style check does not toggle: a click checks it.
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (properties.RadioGroupIndex >= 0)
            {
                Checked = true;
            }
        }
    }

    public class PictureEdit : PictureBox
    {
        /// <summary>
        /// These settings are stored only: SizeMode, PictureAlignment and ShowMenu neither change
        /// the display nor add a menu, unlike DevExpress.
        /// </summary>
        private RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();
        private object editValue;

        public RepositoryItemPictureEdit Properties { get { return properties; } }
        public object StyleController { get; set; }

        // The value is an image or the bytes of one.
        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                byte[] bytes = value as byte[];
                if (bytes != null)
                {
                    Image = bytes.Length == 0 ? null : Image.FromStream(new System.IO.MemoryStream(bytes));
                }
                else
                {
                    Image = value as Image;
                }
            }
        }
    }

    // A link that shows its caption (or its value) and raises OpenLink when clicked.
    public class HyperLinkEdit : LinkLabel
    {
        private RepositoryItemHyperLinkEdit properties = new RepositoryItemHyperLinkEdit();
        private object editValue;

        public HyperLinkEdit()
        {
            properties.Owner = this;
        }

        public RepositoryItemHyperLinkEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                UpdateText();
            }
        }

        internal void UpdateText()
        {
            Text = !string.IsNullOrEmpty(properties.Caption) ? properties.Caption : Convert.ToString(editValue);
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            // Nothing is opened afterwards, whatever Handled says, unlike DevExpress, which opens
            // the link unless a handler sets Handled.
            properties.RaiseOpenLink(this, new OpenLinkEventArgs(editValue));
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        private RepositoryItemMarqueeProgressBar properties = new RepositoryItemMarqueeProgressBar();

        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
        }

        public RepositoryItemMarqueeProgressBar Properties { get { return properties; } }
        public object EditValue { get; set; }
    }

    // A panel of radio buttons built from Properties.Items; EditValue is the checked item's value.
    public class RadioGroup : Panel
    {
        private RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        private int selectedIndex = -1;

        public RadioGroup()
        {
            properties.Items.Changed = Rebuild;
        }

        public RepositoryItemRadioGroup Properties { get { return properties; } }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= properties.Items.Count || value == selectedIndex)
                {
                    return;
                }
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++)
                {
                    ((RadioButton)Controls[i]).Checked = i == value;
                }
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get { return selectedIndex < 0 ? null : properties.Items[selectedIndex].Value; }
            set
            {
                for (int i = 0; i < properties.Items.Count; i++)
                {
                    if (Equals(properties.Items[i].Value, value))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                SelectedIndex = -1;
            }
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;

        private void Rebuild()
        {
            Controls.Clear();
            int top = 0;
            for (int i = 0; i < properties.Items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton();
                // RadioGroupItem.Enabled is not applied, so a disabled item can still be picked,
                // unlike DevExpress.
                button.Text = properties.Items[i].Description;
                button.AutoSize = true;
                button.Location = new Point(4, top);
                button.Checked = i == selectedIndex;
                button.CheckedChanged += delegate { if (button.Checked) SelectedIndex = index; };
                Controls.Add(button);
                top += button.PreferredSize.Height + 2;
            }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Flat, Style3D }

    public enum ButtonPredefines { Ellipsis, Close, Combo }

    public enum CheckStyles { Standard, Radio }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum ShowDropDown { SingleClick, Never }

    public enum PictureSizeMode { Clip, Squeeze }

    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal Action Changed;

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public enum ExceptionMode { DisplayError, NoAction }

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        internal BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
            Valid = true;
        }

        public object Value { get; set; }
        public bool Valid { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public ExceptionMode ExceptionMode { get; set; }
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        internal OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        internal ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Critical }

    // A Windows Forms error provider that also knows whether any error is set.
    public class DXErrorProvider : ErrorProvider
    {
        private Dictionary<Control, string> errors = new Dictionary<Control, string>();

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container) : base(container)
        {
        }

        public bool HasErrors
        {
            get
            {
                foreach (string text in errors.Values)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public new void SetError(Control control, string text)
        {
            errors[control] = text;
            base.SetError(control, text);
        }

        /// <summary>
        /// The error type is ignored and the provider's one icon shows, unlike DevExpress, which
        /// picks an icon for each type.
        /// </summary>
        public void SetError(Control control, string text, ErrorType errorType)
        {
            SetError(control, text);
        }

        public void ClearErrors()
        {
            foreach (Control control in new List<Control>(errors.Keys))
            {
                base.SetError(control, string.Empty);
            }
            errors.Clear();
        }

        public new void Clear()
        {
            errors.Clear();
            base.Clear();
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseControlViewInfo
    {
        public System.Drawing.Rectangle Bounds { get; internal set; }
    }

    public class BaseEditViewInfo : BaseControlViewInfo
    {
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(DevExpress.XtraEditors.ViewInfo.BaseControlViewInfo viewInfo, DevExpress.Utils.Drawing.GraphicsCache cache, System.Drawing.Rectangle bounds)
        {
        }
    }
}
