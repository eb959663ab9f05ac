/*
 * Shows and edits the retention settings of one protection policy: a retention type (Hourly,
 * Daily, Weekly, Monthly or Unlimited), a Delete backup switch, and either an older-than day limit
 * or an in-excess backup count. Initialize copies stored SmMetadata tags into the controls,
 * ValidateControls checks the input, and CommitChanges writes the controls back into a metadata
 * object. The four-argument Initialize must run before ValidateControls, because validation reads
 * the group, mode and policy it stores. Event handlers keep each control's enabled state in step
 * with the Delete backup switch, the retention type and the chosen limit.
 */
namespace SnapMgrCoreClient
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using GaldaLor.SnapManager;

    /// <summary>
    /// The group, mode and policy fields are set only by the four-argument Initialize; the metadata
    /// itself is not kept and is passed again to CommitChanges.
    /// </summary>
    public class ProtectionPolicyCtrl : XtraUserControl
    {
        

        /// <summary>
        /// Top of the in-excess list for app-consistent backups; larger stored counts are shown
        /// capped to this value.
        /// </summary>
        private const int MAX_APP_CONST_BACKUPS = 127;
        /// <summary>
        /// Top of the in-excess list for crash-consistent backups, and also the upper bound of the
        /// day count that ValidateControls accepts.
        /// </summary>
        private const int MAX_CRASH_CONST_BACKUPS = 254;
        /// <summary>
        /// Group whose other policies are scanned for a clashing retention type; null makes that
        /// check pass.
        /// </summary>
        private SmMgmtGroup m_Group;
        /// <summary>
        /// Only the policy create and modify modes run the duplicate retention type check in
        /// ValidateControls.
        /// </summary>
        private SnapMgrCoreClient.enumProtectionGroupOperation m_WizardMode;
      

        private IContainer components;
       

        /// <summary>
        /// Shows each validation message beside the combo that failed; every check clears its
        /// combo's error first, so an error from an earlier attempt does not linger.
        /// </summary>
        private DXErrorProvider ErrorProvider;
         
        private GroupControl ReplicationGroupControl; 
        
        private GroupControl RetentionGroupControl; 

        private LabelControl labelControl7;
         
        private ComboBoxEdit RetentionTypeComboBox; 

        private CheckEdit OlderThanRadioButton;
        private ComboBoxEdit OlderthanComboBox; 

        private CheckEdit InExcessRadioButton; 

        private CheckEdit DeleteBackupcheckEdit;
        private ComboBoxEdit InExcessComboBox;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LabelControl labelControl2; 
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
         
        private LabelControl labelControl1;
        private LabelControl labelControl4; 
        private LabelControl LabelDays; 
        private LabelControl labelControl5;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlGroup layoutControlGroup3;
        /// <summary>
        /// Policy being edited; its name is what ValidateRetentionTags uses to skip it in the
        /// group.
        /// </summary>
        private SmPolicy m_Policy;

        public ProtectionPolicyCtrl()
        {
            // InitializeComponent must run first, because it creates the combos the loops below
            // fill and adds the five retention type items that SelectedIndex 0 selects.
            this.InitializeComponent();
            // Older-than offers 1 to 254 days and in-excess offers 1 to 127 backups until
            // InternalInitialize rebuilds the in-excess list for the backup type.
            for (int i = 1; i < 0xff; i++)
            {
                this.OlderthanComboBox.Properties.Items.Add(i.ToString());
            }
            for (int j = 1; j <= 0x7f; j++)
            {
                this.InExcessComboBox.Properties.Items.Add(j.ToString());
            }
            // Index 5 is "6" backups and index 7 is "8" days, because both lists start at 1.
            this.InExcessComboBox.SelectedIndex = 5;
            this.OlderthanComboBox.SelectedIndex = 7;
            this.RetentionTypeComboBox.SelectedIndex = 0;
            // Handlers are attached after these defaults are set, so setting them here does not
            // raise the enable/disable handlers.
            this.OlderThanRadioButton.Checked = true;
            this.DeleteBackupcheckEdit.CheckStateChanged += new EventHandler(this.DeleteBackupcheckEdit_CheckStateChanged);
            this.OlderThanRadioButton.CheckStateChanged += new EventHandler(this.OlderThanRadioButton_CheckStateChanged);
            this.InExcessRadioButton.CheckStateChanged += new EventHandler(this.InExcessRadioButton_CheckStateChanged);
            // Text entry is turned off so the retention type is always one of the five items,
            // which the index test against 4 depends on.
            this.RetentionTypeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.InExcessComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.InExcessComboBox.Properties.Mask.MaskType = MaskType.Numeric;
            this.InExcessComboBox.Properties.Mask.EditMask = "d1";
            // Only the older-than combo keeps an editable text box, so its value can be typed and
            // must be range-checked in ValidateControls.
            this.OlderthanComboBox.Properties.Mask.MaskType = MaskType.Numeric;
            this.OlderthanComboBox.Properties.Mask.EditMask = "f1";
        }

        #region private members
        private void DeleteBackupcheckEdit_CheckStateChanged(object sender, EventArgs e)
        {
            // Unchecking Delete backup disables both radio buttons and both limit combos; checking
            // it enables them all again.
            this.EnableRetentionControls(this.DeleteBackupcheckEdit.Checked);
        }

        /// <summary>
        /// This enables both limit combos at once, without regard to which radio button is checked.
        /// </summary>
        private void EnableRetentionControls(bool bEnable)
        {
            // Enabling here also re-enables the combo of the unchecked option that a radio handler
            // may have disabled.
            this.OlderThanRadioButton.Enabled = bEnable;
            this.InExcessRadioButton.Enabled = bEnable;
            this.OlderthanComboBox.Enabled = bEnable;
            this.InExcessComboBox.Enabled = bEnable;
            this.LabelDays.Enabled = bEnable;
        }

        private bool ValidateRetentionTags()
        {
            bool b = true;

            LogUtility.WriteLog("Enter ValidateRetentionTags");

            // With no group or no policies there is nothing to clash with, so validation passes.
            if ((m_Group == null) || (m_Group.Policies == null) || (m_Group.Policies.Count == 0))
                return b;

            try
            {
                // The old error is cleared before the scan so a type that no longer clashes loses
                // its icon.
                ErrorProvider.SetError(RetentionTypeComboBox, "");
                RetentionTypeComboBox.Refresh();
                string retentionType = RetentionTypeComboBox.SelectedItem.ToString();

                foreach (SmPolicy policy in m_Group.Policies)
                {
                    // A new wrapper is built for each policy so that the indexer lookup below
                    // reads that policy's own properties.
                    SmMetadata metaData = new SmMetadata();
                    if (null != policy.PolicyProperties)
                    {
                        metaData.Data = policy.PolicyProperties;
                    }

                    // Policies with empty properties carry no retention type tag and cannot clash.
                    if (metaData.Data.Data.Count==0)
                        continue;

                    // This is the tag CommitChanges fills with the retention type text, so it is
                    // what a clash is tested against.
                    SmKeyValue key = metaData[SmBackupOptionsTags._backupIdentificationTag];
                    if ((key != null) && (!string.IsNullOrEmpty(key.Value)))
                    {
                        // Comparison ignores case, so "daily" in stored metadata clashes with
                        // "Daily" in the combo. The policy being edited is skipped by name, so
                        // re-saving it with its own type passes.
                        if ((retentionType.ToLower() == key.Value.ToLower()) && (policy.Name.ToLower() != m_Policy.Name.ToLower()))
                        {
                            string strMessage = string.Format("Retention type of \'{0}\' is already selected for policy name \'{1}\', Please select another retention type", retentionType, policy.Name);
                            RetentionTypeComboBox.Focus();
                            ErrorProvider.SetError(RetentionTypeComboBox, strMessage);
                            // The exception only carries the message to the catch below, which
                            // logs it and returns false; the error icon set just before stays on
                            // the combo for the user.
                            throw new Exception(strMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception raised in the scan, not only the clash above, ends validation with
                // false after being logged.
                string strMessage = string.Format("ValidateRetentionTags has thrown an exception reason = {0}", ex.Message);
                LogUtility.WriteLog(strMessage);
                b = false;
            }
            finally
            {
                LogUtility.WriteLog(string.Format("Finish ValidateRetentionTags return value = {0}", b));
            }

            return b;
        }

        /// <summary>
        /// Returns false instead of throwing. A failed duplicate check returns at once, so the day
        /// count is checked only after the retention type passes.
        /// </summary>
        public bool ValidateControls()
        {
            bool b = true;
            try
            {
                // The duplicate type check runs only when creating or modifying a policy; in other
                // modes only the day count is checked.
                if ((m_WizardMode == enumProtectionGroupOperation.PolicyCreateOperation) || (m_WizardMode == enumProtectionGroupOperation.PolicyModifyOperation))
                {
                    b = ValidateRetentionTags();
                    if (!b)
                        return b;
                }

                // The day combo's earlier error is cleared before it is checked again.
                ErrorProvider.SetError(OlderthanComboBox, "");
                OlderthanComboBox.Refresh();
                // The older-than combo uses a numeric "f1" mask, so its text can look like "8.0";
                // cutting at the last decimal separator of the current culture leaves "8" for
                // Convert.ToInt32. A value with no separator is used as it is.
                string strOlderThan = this.OlderthanComboBox.Text;
                int pos = strOlderThan.LastIndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                if (pos != -1)
                {
                    strOlderThan = strOlderThan.Substring(0, pos);
                }

                // Worked example: the text "30.0" is cut to "30" and passes; "0" or "300" fails
                // the range test; text that is not a number makes Convert.ToInt32 throw, which the
                // catch below turns into false.
                int tempCount = Convert.ToInt32(strOlderThan);
                // The accepted range is 1 to 254, the same as the 1..254 items added in the
                // constructor for the older-than combo.
                if((tempCount < 1) || (tempCount > MAX_CRASH_CONST_BACKUPS))
                {
                    string strMessage = "Please enter a valid value, enter value between 1 - 254";
                    OlderthanComboBox.Focus();
                    ErrorProvider.SetError(OlderthanComboBox, strMessage);
                    throw new Exception(strMessage);
                }
                
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("ValidateControls failed reason = {0}", ex.Message));
                b = false;
            }

            return b;
        }

        /// <summary>
        /// Attached to CheckedChanged in InitializeComponent; the enabling logic sits in the
        /// CheckStateChanged handlers attached in the constructor.
        /// </summary>
        private void OlderThanRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Public Access Members
        /// <summary>
        /// Unlike the four-argument overload, this one leaves the group, mode and policy untouched
        /// and passes a backup type, so the in-excess list is rebuilt to fit it.
        /// </summary>
        public void Initialize(SmMetadata metadata, string backupType)
        {
            this.InternalInitialize(metadata, backupType);
        }

        /// <summary>
        /// The in-excess list is rebuilt first so that the stored count can be selected from it. An
        /// empty backup type, as passed by the four-argument Initialize, keeps the list already
        /// present.
        /// </summary>
        public void InternalInitialize(SmMetadata metadata, string backupType)
        {
            // Check whether retention is defined explicitly in policy or not
            bool bIsRetentionExplicitlyDefined = false;

            //Adding 254 and 127 to precompute combobox options based on type of policy
            if (backupType == BackupTypes._crashconsistent)
            {
                // Crash-consistent gets 1 to 254 backups; the list is cleared first so the items
                // are not added twice.
                this.InExcessComboBox.Properties.Items.Clear();
                for (int i = 1; i <= MAX_CRASH_CONST_BACKUPS; i++)
                {
                    this.InExcessComboBox.Properties.Items.Add(i.ToString());
                }
            }
            else if (backupType == BackupTypes._appconsistent)
            {
                this.InExcessComboBox.Properties.Items.Clear();
                for (int i = 1; i <= MAX_APP_CONST_BACKUPS; i++)
                {
                    this.InExcessComboBox.Properties.Items.Add(i.ToString());
                }
                // When the list shrinks to 1..127, a larger count left over from crash-consistent
                // mode is capped to 127 (index 126).
                if (Convert.ToInt32(this.InExcessComboBox.Text) > MAX_APP_CONST_BACKUPS)
                {
                    this.InExcessComboBox.SelectedIndex = 127 - 1;
                }
            }


            // With no metadata the controls keep their current values, and Delete backup is left
            // as it was.
            if ((metadata == null) || (metadata.Data.Data.Count == 0))
                return;

            // Stored limit tags are applied only when retention is enabled; otherwise they are
            // ignored and Delete backup ends up unchecked.
            bool retentionEnabled = SmRetentionHelper.IsRetentionEnabled(metadata);
            // Worked example: a stored inexcess of "10" with retention on selects "10", checks In
            // excess of and marks retention as explicitly defined.
            SmKeyValue key = metadata[SmRetentionConstants._inexcess];
            if (key != null)
            {
                if (retentionEnabled)
                {
                    // A stored app-consistent count above 127 is shown as 127 instead of a value
                    // missing from the list.
                    if (backupType == BackupTypes._appconsistent && Convert.ToInt32(key.Value) > MAX_APP_CONST_BACKUPS)
                    {
                        this.InExcessComboBox.SelectedIndex = 127 - 1;
                    }
                    else
                    {
                        this.InExcessComboBox.SelectedItem = key.Value;
                        // Text is set as well as SelectedItem so a stored value is still shown
                        // when it does not match a list item exactly.
                        this.InExcessComboBox.Text = key.Value;
                    }
                    this.InExcessRadioButton.Checked = true;
                    bIsRetentionExplicitlyDefined = true;
                }
            }

            // This is read after inexcess, so when both tags are stored and retention is on, Older
            // than ends up as the checked option.
            key = metadata[SmRetentionConstants._olderthan];
            if (key != null)
            {
                if (retentionEnabled)
                {
                    // Worked example: a stored olderthan of "30" selects the item "30" and checks
                    // Older than.
                    this.OlderthanComboBox.SelectedItem = key.Value;
                    this.OlderthanComboBox.Text = key.Value;
                    this.OlderThanRadioButton.Checked = true;
                    bIsRetentionExplicitlyDefined = true;
                }
            }

            // Delete backup is checked only when retention is enabled and at least one of the two
            // limits is stored.
            if (bIsRetentionExplicitlyDefined)
                this.DeleteBackupcheckEdit.Checked = true;
            else
                this.DeleteBackupcheckEdit.Checked = false;

            // Following will contain retention type
            key = metadata[SmBackupOptionsTags._backupIdentificationTag];
            if (key != null)
            {
                this.RetentionTypeComboBox.Text = key.Value;
            }
        }

        /// <summary>
        /// Group, mode and policy must be set before validation, since ValidateRetentionTags
        /// compares against m_Policy's name.
        /// </summary>
        public void Initialize(SnapMgrCoreClient.enumProtectionGroupOperation mode, SmMgmtGroup group, SmPolicy policy, SmMetadata metadata)
        {
            m_Group = group;
            m_WizardMode = mode;
            m_Policy = policy;

            // An empty backup type matches neither branch above, so the in-excess list keeps the
            // items it already holds.
            InternalInitialize(metadata, "");
            
        }

        /// <summary>
        /// Only the chosen limit is written; the other tag is removed so the metadata never holds
        /// both olderthan and inexcess from this control.
        /// </summary>
        public void CommitChanges(SmMetadata metadata)
        {
            // Holds each value in turn before it is written into the metadata.
            string strData;
            // Index 4 is the "Unlimited" entry of RetentionTypeComboBox, so this test depends on
            // the item order set in InitializeComponent. Choosing Unlimited writes retention as
            // disabled even when Delete backup is checked, and any stored olderthan or inexcess
            // tag is left in place.
            if (this.DeleteBackupcheckEdit.Checked && this.RetentionTypeComboBox.SelectedIndex != 4)  // Unlimited.
            {
                // The retention flag is set before the limit tag, so the stored limit always goes
                // with retention turned on.
                SmRetentionHelper.SetRetention(metadata, true);
                if (this.InExcessRadioButton.Checked)
                {
                    // The selected list entry is written, not the combo text; for example,
                    // choosing "6" stores "6" under the inexcess tag.
                    strData = this.InExcessComboBox.SelectedItem.ToString();
                    // The indexer with a type argument creates the tag or replaces its value as a
                    // string.
                    metadata[SmRetentionConstants._inexcess, Types._str] = strData;
                    // Remove "olderthan" tag if it was specified earlier
                    SmKeyValue retVal = metadata[SmRetentionConstants._olderthan];
                    if (retVal != null)
                        metadata.Data.Data.Remove(retVal);
                }
                else if (this.OlderThanRadioButton.Checked)
                {
                    // The older-than day count is written from the selected list entry in the same
                    // way.
                    strData = this.OlderthanComboBox.SelectedItem.ToString();
                    metadata[SmRetentionConstants._olderthan, Types._str] = strData;
                    // Remove "inexcess" tag if it was specified earlier
                    SmKeyValue retVal = metadata[SmRetentionConstants._inexcess];
                    if (retVal != null)
                        metadata.Data.Data.Remove(retVal);
                }
            }
            else
                SmRetentionHelper.SetRetention(metadata, false);

            // Following will contain retention type
            strData = this.RetentionTypeComboBox.SelectedItem.ToString();
            metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str] = strData;
        }

        /// <summary>
        /// The two radio buttons share RadioGroupIndex 0, so each state change makes this handler
        /// enable only the combo for the newly chosen option.
        /// </summary>
        private void OlderThanRadioButton_CheckStateChanged(object sender, EventArgs e)
        {
            EnableComponentsForInExcessRadioButton(false);
            EnableComponentsForOlderthanRadioButton(true);
        }

        /// <summary>
        /// Mirror of the older-than handler: it enables the in-excess count combo and disables the
        /// day combo.
        /// </summary>
        private void InExcessRadioButton_CheckStateChanged(object sender, EventArgs e)
        {
            EnableComponentsForInExcessRadioButton(true);
            EnableComponentsForOlderthanRadioButton(false);
        }

        /// <summary>
        /// Only the count combo is toggled; the radio button's own enabled state is left to
        /// EnableRetentionControls.
        /// </summary>
        private void EnableComponentsForInExcessRadioButton(bool bEnable)
        {
            this.InExcessComboBox.Enabled = bEnable;
        }

        /// <summary>
        /// Only the day combo is toggled; LabelDays is changed only by EnableRetentionControls.
        /// </summary>
        private void EnableComponentsForOlderthanRadioButton(bool bEnable)
        {
            this.OlderthanComboBox.Enabled = bEnable;
        }

        /// <summary>
        /// Choosing Unlimited disables Delete backup and all its limit controls, and clears any
        /// duplicate type error shown on the combo.
        /// </summary>
        private void RetentionType_indexChanged(object sender, EventArgs e)
        {
            bool bEnable = (this.RetentionTypeComboBox.SelectedIndex != 4);  // Unlimited.

            // The Delete backup switch itself is enabled or disabled here, which
            // EnableRetentionControls does not do.
            this.DeleteBackupcheckEdit.Enabled = bEnable;
            this.EnableRetentionControls(bEnable);
            ErrorProvider.SetError(RetentionTypeComboBox, "");
            RetentionTypeComboBox.Refresh();
        }

        /// <summary>
        /// Attached to SelectedValueChanged in InitializeComponent; all work on a type change is
        /// done by RetentionType_indexChanged.
        /// </summary>
        private void RetentionType_ValueChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The components container holds the error provider, so disposing it here releases the
        /// provider along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two group panels inside a layout control. The item order of
        /// RetentionTypeComboBox fixes Unlimited at index 4, which CommitChanges and
        /// RetentionType_indexChanged test for. Both radio buttons get RadioGroupIndex 0, so
        /// checking one unchecks the other. The retention type handlers are attached here, while
        /// the check-state handlers are attached in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.RetentionGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.LabelDays = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.OlderThanRadioButton = new DevExpress.XtraEditors.CheckEdit();
            this.OlderthanComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.InExcessRadioButton = new DevExpress.XtraEditors.CheckEdit();
            this.DeleteBackupcheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.InExcessComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ReplicationGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.RetentionTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RetentionGroupControl)).BeginInit();
            this.RetentionGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OlderThanRadioButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlderthanComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InExcessRadioButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteBackupcheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InExcessComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplicationGroupControl)).BeginInit();
            this.ReplicationGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RetentionTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.RetentionGroupControl);
            this.layoutControl1.Controls.Add(this.ReplicationGroupControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(547, 317);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // RetentionGroupControl
            // 
            this.RetentionGroupControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RetentionGroupControl.AppearanceCaption.Options.UseFont = true;
            this.RetentionGroupControl.Controls.Add(this.labelControl5);
            this.RetentionGroupControl.Controls.Add(this.LabelDays);
            this.RetentionGroupControl.Controls.Add(this.labelControl1);
            this.RetentionGroupControl.Controls.Add(this.OlderThanRadioButton);
            this.RetentionGroupControl.Controls.Add(this.OlderthanComboBox);
            this.RetentionGroupControl.Controls.Add(this.InExcessRadioButton);
            this.RetentionGroupControl.Controls.Add(this.DeleteBackupcheckEdit);
            this.RetentionGroupControl.Controls.Add(this.InExcessComboBox);
            this.RetentionGroupControl.Location = new System.Drawing.Point(5, 121);
            this.RetentionGroupControl.Name = "RetentionGroupControl";
            this.RetentionGroupControl.Size = new System.Drawing.Size(537, 191);
            this.RetentionGroupControl.TabIndex = 1;
            this.RetentionGroupControl.Text = "Delete older backups";
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(5, 22);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(533, 28);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "Select whether to delete the oldest backup based on the specified retention type " +
                "after the backup is successfully completed.";
            // 
            // LabelDays
            // 
            this.LabelDays.Location = new System.Drawing.Point(375, 74);
            this.LabelDays.Name = "LabelDays";
            this.LabelDays.Size = new System.Drawing.Size(31, 13);
            this.LabelDays.TabIndex = 5;
            this.LabelDays.Text = "(days)";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(2, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(533, 0);
            this.labelControl1.TabIndex = 15;
            // 
            // OlderThanRadioButton
            // 
            this.OlderThanRadioButton.Location = new System.Drawing.Point(125, 70);
            this.OlderThanRadioButton.Name = "OlderThanRadioButton";
            this.OlderThanRadioButton.Properties.Caption = "&Older than";
            this.OlderThanRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.OlderThanRadioButton.Properties.RadioGroupIndex = 0;
            this.OlderThanRadioButton.Size = new System.Drawing.Size(80, 19);
            this.OlderThanRadioButton.TabIndex = 1;
            this.OlderThanRadioButton.TabStop = false;
            this.OlderThanRadioButton.CheckedChanged += new System.EventHandler(this.OlderThanRadioButton_CheckedChanged);
            // 
            // OlderthanComboBox
            // 
            this.OlderthanComboBox.Location = new System.Drawing.Point(219, 70);
            this.OlderthanComboBox.Name = "OlderthanComboBox";
            this.OlderthanComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.OlderthanComboBox.Size = new System.Drawing.Size(150, 20);
            this.OlderthanComboBox.TabIndex = 3;
            // 
            // InExcessRadioButton
            // 
            this.InExcessRadioButton.Location = new System.Drawing.Point(125, 103);
            this.InExcessRadioButton.Name = "InExcessRadioButton";
            this.InExcessRadioButton.Properties.Caption = "&In excess of";
            this.InExcessRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.InExcessRadioButton.Properties.RadioGroupIndex = 0;
            this.InExcessRadioButton.Size = new System.Drawing.Size(80, 19);
            this.InExcessRadioButton.TabIndex = 2;
            this.InExcessRadioButton.TabStop = false;
            // 
            // DeleteBackupcheckEdit
            // 
            this.DeleteBackupcheckEdit.Location = new System.Drawing.Point(15, 70);
            this.DeleteBackupcheckEdit.Name = "DeleteBackupcheckEdit";
            this.DeleteBackupcheckEdit.Properties.Caption = "&Delete backup";
            this.DeleteBackupcheckEdit.Size = new System.Drawing.Size(91, 19);
            this.DeleteBackupcheckEdit.TabIndex = 0;
            // 
            // InExcessComboBox
            // 
            this.InExcessComboBox.Location = new System.Drawing.Point(219, 105);
            this.InExcessComboBox.Name = "InExcessComboBox";
            this.InExcessComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.InExcessComboBox.Size = new System.Drawing.Size(150, 20);
            this.InExcessComboBox.TabIndex = 4;
            // 
            // ReplicationGroupControl
            // 
            this.ReplicationGroupControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReplicationGroupControl.AppearanceCaption.Options.UseFont = true;
            this.ReplicationGroupControl.Controls.Add(this.labelControl4);
            this.ReplicationGroupControl.Controls.Add(this.labelControl2);
            this.ReplicationGroupControl.Controls.Add(this.RetentionTypeComboBox);
            this.ReplicationGroupControl.Controls.Add(this.labelControl7);
            this.ReplicationGroupControl.Location = new System.Drawing.Point(5, 5);
            this.ReplicationGroupControl.Name = "ReplicationGroupControl";
            this.ReplicationGroupControl.Size = new System.Drawing.Size(537, 106);
            this.ReplicationGroupControl.TabIndex = 0;
            this.ReplicationGroupControl.Text = "Retention Policy";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(5, 22);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(533, 28);
            this.labelControl4.TabIndex = 17;
            this.labelControl4.Text = "Retention policy determines the retention behavior of a backup, which is day base" +
                "d or count based. Backup will be grouped based on the retention type you choose.";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(11, 64);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(87, 14);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "Retention type:";
            // 
            // RetentionTypeComboBox
            // 
            this.RetentionTypeComboBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.RetentionTypeComboBox.Location = new System.Drawing.Point(127, 64);
            this.RetentionTypeComboBox.Name = "RetentionTypeComboBox";
            this.RetentionTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RetentionTypeComboBox.Properties.Items.AddRange(new object[] {
            "Hourly",
            "Daily",
            "Weekly",
            "Monthly",
            "Unlimited"});
            this.RetentionTypeComboBox.Size = new System.Drawing.Size(150, 20);
            this.RetentionTypeComboBox.TabIndex = 0;
            this.RetentionTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.RetentionType_indexChanged);
            this.RetentionTypeComboBox.SelectedValueChanged += new System.EventHandler(this.RetentionType_ValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(19, 28);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(0, 13);
            this.labelControl7.TabIndex = 6;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(547, 317);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Choose Retention Type";
            this.layoutControlGroup2.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup2.ExpandButtonVisible = true;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem
            []{
            this.layoutControlItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(547, 116);
            this.layoutControlGroup2.Text = "Choose Retention Type";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.ReplicationGroupControl;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(547, 116);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Backup Delete";
            this.layoutControlGroup3.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup3.ExpandButtonVisible = true;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 116);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(547, 201);
            this.layoutControlGroup3.Text = "Backup Delete";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.RetentionGroupControl;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(547, 201);
            this.layoutControlItem1.Text = "Backup Delete";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // ProtectionPolicyCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ProtectionPolicyCtrl";
            this.Size = new System.Drawing.Size(547, 317);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RetentionGroupControl)).EndInit();
            this.RetentionGroupControl.ResumeLayout(false);
            this.RetentionGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OlderThanRadioButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlderthanComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InExcessRadioButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteBackupcheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InExcessComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplicationGroupControl)).EndInit();
            this.ReplicationGroupControl.ResumeLayout(false);
            this.ReplicationGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RetentionTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
