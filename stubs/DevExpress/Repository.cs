// Stand-in for the DevExpress editor settings objects (repository items) that the client controls (SnapMgrCoreClient) and the snap-in (SmhvUISnapin) set.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private AppearanceObject appearance = new AppearanceObject();

        internal Control Owner;

        public AppearanceObject Appearance { get { return appearance; } }
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public bool AllowFocused { get; set; }
        public BorderStyles BorderStyle { get; set; }

        public event EventHandler EditValueChanged;

        internal void RaiseEditValueChanged(object editor)
        {
            EditValueChanged?.Invoke(editor, EventArgs.Empty);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private MaskProperties mask = new MaskProperties();

        public MaskProperties Mask { get { return mask; } }

        /// <summary>
        /// Works only once the owner is a TextBox: set before that, the value is dropped and reads
        /// back false, unlike DevExpress, where the item keeps it.
        /// </summary>
        public bool UseSystemPasswordChar
        {
            get { return Owner is TextBox && ((TextBox)Owner).UseSystemPasswordChar; }
            set
            {
                if (Owner is TextBox)
                {
                    ((TextBox)Owner).UseSystemPasswordChar = value;
                }
            }
        }

        /// <summary>
        /// Stored only; typed text is not masked with this character, unlike DevExpress.
        /// </summary>
        public char PasswordChar { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private EditorButtonCollection buttons = new EditorButtonCollection();

        public RepositoryItemButtonEdit()
        {
            buttons.Add(new EditorButton());
        }

        public EditorButtonCollection Buttons { get { return buttons; } }

        // A combo with a hidden or disabled text editor takes values from its list only.
        public TextEditStyles TextEditStyle
        {
            // Both non-standard styles only make the box read-only, so HideTextEditor reads back
            // as DisableTextEditor; DevExpress keeps the style that was set.
            get { return Owner is TextBox && ((TextBox)Owner).ReadOnly ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
            set
            {
                if (Owner is TextBox)
                {
                    ((TextBox)Owner).ReadOnly = value != TextEditStyles.Standard;
                }
            }
        }

        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(sender, e);
        }
    }

    public class ComboBoxItemCollection : List<object>
    {
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private ComboBoxItemCollection items = new ComboBoxItemCollection();

        public ComboBoxItemCollection Items { get { return items; } }
        public bool AutoComplete { get; set; }
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public bool AllowRemoveMRUItems { get; set; }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public HorzAlignment GlyphAlignment { get; set; }
        public object SmallImages { get; set; }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private string caption;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                HyperLinkEdit edit = Owner as HyperLinkEdit;
                if (edit != null)
                {
                    edit.UpdateText();
                }
            }
        }

        public bool SingleClick { get; set; }

        public event OpenLinkEventHandler OpenLink;

        internal void RaiseOpenLink(object sender, OpenLinkEventArgs e)
        {
            OpenLink?.Invoke(sender, e);
        }
    }

    public class RepositoryItemImageEdit : RepositoryItemButtonEdit
    {
        public ShowDropDown ShowDropDown { get; set; }
        public PictureSizeMode SizeMode { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private int radioGroupIndex = -1;

        /// <summary>
        /// Without an owner the caption is not kept and reads as null, unlike DevExpress, where the
        /// item stores it.
        /// </summary>
        public string Caption
        {
            get { return Owner == null ? null : Owner.Text; }
            set
            {
                if (Owner != null)
                {
                    Owner.Text = value;
                }
            }
        }

        /// <summary>
        /// Stored only; Radio does not draw a round glyph as it does in DevExpress.
        /// </summary>
        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex
        {
            get { return radioGroupIndex; }
            set
            {
                radioGroupIndex = value;
                CheckBox box = Owner as CheckBox;
                if (box != null)
                {
                    box.AutoCheck = value < 0;
                }
            }
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public ContentAlignment PictureAlignment { get; set; }
        public bool ShowMenu { get; set; }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private RadioGroupItemCollection items = new RadioGroupItemCollection();

        public RadioGroupItemCollection Items { get { return items; } }
    }
}
