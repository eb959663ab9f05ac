namespace SmhvUISnapin
{
    partial class SMHVRestoreCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMHVRestoreCtrl));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.RecoveryViewCtrl1 = new SnapMgrCoreClient.RecoveryViewCtrl();
            this.SMHVImageList = new System.Windows.Forms.ImageList(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.DetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.DetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SelectionGrid = new DevExpress.XtraGrid.GridControl();
            this.SelectionView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.RestoreControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.BackupsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.BackupsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.DetailsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DetailsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.defaultLookAndFeel2 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.StateImageList = new System.Windows.Forms.ImageList(this.components);
            this.ControlPopUpMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ControlBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.HeaderLabel = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectionGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectionView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestoreControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPopUpMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup4.AppearanceGroup.ForeColor = System.Drawing.Color.Black;
            this.layoutControlGroup4.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup4.AppearanceGroup.Options.UseForeColor = true;
            this.layoutControlGroup4.CaptionImageIndex = 7;
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 70);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(762, 233);
            this.layoutControlGroup4.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.RecoveryViewCtrl1;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(756, 227);
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // RecoveryViewCtrl1
            // 
            resources.ApplyResources(this.RecoveryViewCtrl1, "RecoveryViewCtrl1");
            this.RecoveryViewCtrl1.LookAndFeel.SkinName = "iMaginary";
            this.RecoveryViewCtrl1.Name = "RecoveryViewCtrl1";
            this.RecoveryViewCtrl1.ShowUnProtectedResources = true;
            // 
            // SMHVImageList
            // 
            this.SMHVImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.SMHVImageList, "SMHVImageList");
            this.SMHVImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl1.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl1.Controls.Add(this.HeaderLabel);
            this.layoutControl1.Controls.Add(this.DetailsGrid);
            this.layoutControl1.Controls.Add(this.RecoveryViewCtrl1);
            this.layoutControl1.Controls.Add(this.SelectionGrid);
            this.layoutControl1.Controls.Add(this.pictureEdit3);
            this.layoutControl1.Controls.Add(this.barDockControlLeft);
            this.layoutControl1.Controls.Add(this.barDockControlRight);
            this.layoutControl1.Controls.Add(this.barDockControlBottom);
            this.layoutControl1.Controls.Add(this.barDockControlTop);
            this.layoutControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.LookAndFeel.SkinName = "Lilian";
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.RestoreControlGroup;
            // 
            // DetailsGrid
            // 
            gridLevelNode1.RelationName = "Level1";
            this.DetailsGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            resources.ApplyResources(this.DetailsGrid, "DetailsGrid");
            this.DetailsGrid.LookAndFeel.SkinName = "iMaginary";
            this.DetailsGrid.MainView = this.DetailsView;
            this.DetailsGrid.Name = "DetailsGrid";
            this.DetailsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DetailsView});
            // 
            // DetailsView
            // 
            this.DetailsView.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.DetailsView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.DetailsView.Appearance.EvenRow.Options.UseBackColor = true;
            this.DetailsView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.DetailsView.Appearance.EvenRow.Options.UseForeColor = true;
            this.DetailsView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.DetailsView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.DetailsView.Appearance.OddRow.Options.UseBackColor = true;
            this.DetailsView.Appearance.OddRow.Options.UseForeColor = true;
            this.DetailsView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.DetailsView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.DetailsView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.VertLine.BackColor2 = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.VertLine.BorderColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.VertLine.Options.UseBackColor = true;
            this.DetailsView.Appearance.VertLine.Options.UseBorderColor = true;
            this.DetailsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.DetailsView.GridControl = this.DetailsGrid;
            this.DetailsView.Name = "DetailsView";
            this.DetailsView.OptionsBehavior.Editable = false;
            this.DetailsView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.DetailsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.DetailsView.OptionsView.ShowColumnHeaders = false;
            this.DetailsView.OptionsView.ShowDetailButtons = false;
            this.DetailsView.OptionsView.ShowGroupPanel = false;
            this.DetailsView.OptionsView.ShowHorzLines = false;
            this.DetailsView.OptionsView.ShowIndicator = false;
            this.DetailsView.OptionsView.ShowVertLines = false;
            // 
            // SelectionGrid
            // 
            gridLevelNode2.RelationName = "Level1";
            this.SelectionGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            resources.ApplyResources(this.SelectionGrid, "SelectionGrid");
            this.SelectionGrid.LookAndFeel.SkinName = "iMaginary";
            this.SelectionGrid.MainView = this.SelectionView;
            this.SelectionGrid.Name = "SelectionGrid";
            this.SelectionGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SelectionView});
            this.SelectionGrid.FocusedViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(this.SelectionViewGrid_FocusedNodeChanged);
            // 
            // SelectionView
            // 
            this.SelectionView.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.SelectionView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.SelectionView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.SelectionView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.SelectionView.Appearance.EvenRow.Options.UseBackColor = true;
            this.SelectionView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.SelectionView.Appearance.EvenRow.Options.UseForeColor = true;
            this.SelectionView.Appearance.HorzLine.BackColor = System.Drawing.Color.White;
            this.SelectionView.Appearance.HorzLine.BorderColor = System.Drawing.Color.Transparent;
            this.SelectionView.Appearance.HorzLine.Options.UseBackColor = true;
            this.SelectionView.Appearance.HorzLine.Options.UseBorderColor = true;
            this.SelectionView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.SelectionView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.SelectionView.Appearance.OddRow.Options.UseBackColor = true;
            this.SelectionView.Appearance.OddRow.Options.UseForeColor = true;
            this.SelectionView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.SelectionView.GridControl = this.SelectionGrid;
            this.SelectionView.Name = "SelectionView";
            this.SelectionView.OptionsBehavior.Editable = false;
            this.SelectionView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.SelectionView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.SelectionView.OptionsView.EnableAppearanceEvenRow = true;
            this.SelectionView.OptionsView.EnableAppearanceOddRow = true;
            this.SelectionView.OptionsView.ShowDetailButtons = false;
            this.SelectionView.OptionsView.ShowGroupPanel = false;
            this.SelectionView.OptionsView.ShowIndicator = false;
            this.SelectionView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.SelectionViewGrid_FocusRowChanged);
            // 
            // pictureEdit3
            // 
            resources.ApplyResources(this.pictureEdit3, "pictureEdit3");
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.ShowMenu = false;
            this.pictureEdit3.StyleController = this.layoutControl1;
            // 
            // RestoreControlGroup
            // 
            resources.ApplyResources(this.RestoreControlGroup, "RestoreControlGroup");
            this.RestoreControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlGroup4,
            this.splitterItem1,
            this.BackupsGroup,
            this.DetailsGroup,
            this.splitterItem2});
            this.RestoreControlGroup.Location = new System.Drawing.Point(0, 0);
            this.RestoreControlGroup.Name = "RestoreControlGroup";
            this.RestoreControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.RestoreControlGroup.Size = new System.Drawing.Size(774, 819);
            this.RestoreControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.RestoreControlGroup.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup3.AppearanceGroup.ForeColor = System.Drawing.Color.Black;
            this.layoutControlGroup3.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup3.AppearanceGroup.Options.UseForeColor = true;
            this.layoutControlGroup3.CaptionImageIndex = 6;
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.ShowInCustomizationForm = false;
            this.layoutControlGroup3.Size = new System.Drawing.Size(762, 70);
            this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pictureEdit3;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(56, 50);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(56, 50);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(56, 50);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // splitterItem1
            // 
            resources.ApplyResources(this.splitterItem1, "splitterItem1");
            this.splitterItem1.Location = new System.Drawing.Point(0, 303);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(762, 8);
            // 
            // BackupsGroup
            // 
            this.BackupsGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.BackupsGroup.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.BackupsGroup, "BackupsGroup");
            this.BackupsGroup.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.BackupsGroup.ExpandButtonVisible = true;
            this.BackupsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.BackupsLayoutItem});
            this.BackupsGroup.Location = new System.Drawing.Point(0, 311);
            this.BackupsGroup.Name = "BackupsGroup";
            this.BackupsGroup.Size = new System.Drawing.Size(762, 284);
            // 
            // BackupsLayoutItem
            // 
            this.BackupsLayoutItem.Control = this.SelectionGrid;
            resources.ApplyResources(this.BackupsLayoutItem, "BackupsLayoutItem");
            this.BackupsLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.BackupsLayoutItem.Name = "BackupsLayoutItem";
            this.BackupsLayoutItem.Size = new System.Drawing.Size(756, 260);
            this.BackupsLayoutItem.TextLocation = DevExpress.Utils.Locations.Right;
            this.BackupsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.BackupsLayoutItem.TextToControlDistance = 0;
            this.BackupsLayoutItem.TextVisible = false;
            // 
            // DetailsGroup
            // 
            this.DetailsGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.DetailsGroup.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.DetailsGroup, "DetailsGroup");
            this.DetailsGroup.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.DetailsGroup.ExpandButtonVisible = true;
            this.DetailsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.DetailsLayoutControlItem});
            this.DetailsGroup.Location = new System.Drawing.Point(0, 603);
            this.DetailsGroup.Name = "DetailsGroup";
            this.DetailsGroup.Size = new System.Drawing.Size(762, 204);
            // 
            // DetailsLayoutControlItem
            // 
            this.DetailsLayoutControlItem.Control = this.DetailsGrid;
            resources.ApplyResources(this.DetailsLayoutControlItem, "DetailsLayoutControlItem");
            this.DetailsLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.DetailsLayoutControlItem.Name = "DetailsLayoutControlItem";
            this.DetailsLayoutControlItem.Size = new System.Drawing.Size(756, 180);
            this.DetailsLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.DetailsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.DetailsLayoutControlItem.TextToControlDistance = 0;
            this.DetailsLayoutControlItem.TextVisible = false;
            // 
            // splitterItem2
            // 
            resources.ApplyResources(this.splitterItem2, "splitterItem2");
            this.splitterItem2.Location = new System.Drawing.Point(0, 595);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(762, 8);
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup1";
            this.layoutControlGroup2.Size = new System.Drawing.Size(567, 428);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // treeListColumn11
            // 
            resources.ApplyResources(this.treeListColumn11, "treeListColumn11");
            this.treeListColumn11.FieldName = "Filer Name";
            this.treeListColumn11.Name = "treeListColumn11";
            // 
            // treeListColumn12
            // 
            resources.ApplyResources(this.treeListColumn12, "treeListColumn12");
            this.treeListColumn12.FieldName = "treeListColumn4";
            this.treeListColumn12.Name = "treeListColumn12";
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.FieldName = "VirtualDisk";
            this.treeListColumn7.Name = "treeListColumn7";
            // 
            // treeListColumn10
            // 
            resources.ApplyResources(this.treeListColumn10, "treeListColumn10");
            this.treeListColumn10.FieldName = "Lun Path";
            this.treeListColumn10.Name = "treeListColumn10";
            // 
            // treeListColumn9
            // 
            resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
            this.treeListColumn9.FieldName = "treeListColumn5";
            this.treeListColumn9.Name = "treeListColumn9";
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "treeListColumn6";
            this.treeListColumn6.Name = "treeListColumn6";
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "Lun Path";
            this.treeListColumn3.Name = "treeListColumn3";
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "VirtualDisk";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // emptySpaceItem1
            // 
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(998, 368);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "Filer Name";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "treeListColumn5";
            this.treeListColumn5.Name = "treeListColumn5";
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "treeListColumn4";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // emptySpaceItem2
            // 
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem1";
            this.emptySpaceItem2.Size = new System.Drawing.Size(998, 368);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // treeListColumn8
            // 
            resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
            this.treeListColumn8.FieldName = "treeListColumn6";
            this.treeListColumn8.Name = "treeListColumn8";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "iMaginary";
            // 
            // StateImageList
            // 
            this.StateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StateImageList.ImageStream")));
            this.StateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.StateImageList.Images.SetKeyName(0, "radio1.jpg");
            this.StateImageList.Images.SetKeyName(1, "radio2.jpg");
            // 
            // ControlPopUpMenu
            // 
            this.ControlPopUpMenu.Manager = this.ControlBarManager;
            this.ControlPopUpMenu.Name = "ControlPopUpMenu";
            // 
            // ControlBarManager
            // 
            this.ControlBarManager.DockControls.Add(this.barDockControlTop);
            this.ControlBarManager.DockControls.Add(this.barDockControlBottom);
            this.ControlBarManager.DockControls.Add(this.barDockControlLeft);
            this.ControlBarManager.DockControls.Add(this.barDockControlRight);
            this.ControlBarManager.Form = this.layoutControl1;
            this.ControlBarManager.MaxItemId = 0;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.HeaderLabel.Appearance.Options.UseFont = true;
            this.HeaderLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.HeaderLabel.StyleController = this.layoutControl1;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.HeaderLabel;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(56, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(704, 50);
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // SMHVRestoreCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.Controls.Add(this.layoutControl1);
            this.Name = "SMHVRestoreCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectionGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectionView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestoreControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPopUpMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        private DevExpress.XtraLayout.LayoutControlGroup RestoreControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel2;
        private System.Windows.Forms.ImageList StateImageList;
        private System.Windows.Forms.ImageList SMHVImageList;
        private DevExpress.XtraLayout.LayoutControlGroup BackupsGroup;
        private DevExpress.XtraGrid.GridControl SelectionGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView SelectionView;
        private SnapMgrCoreClient.RecoveryViewCtrl RecoveryViewCtrl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem BackupsLayoutItem;
        private DevExpress.XtraGrid.GridControl DetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView DetailsView;
        private DevExpress.XtraLayout.LayoutControlGroup DetailsGroup;
        private DevExpress.XtraLayout.LayoutControlItem DetailsLayoutControlItem;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraBars.PopupMenu ControlPopUpMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarManager ControlBarManager;
        private DevExpress.XtraEditors.LabelControl HeaderLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
