// Stand-in for the DevExpress grid that the client controls (SnapMgrCoreClient) and the snap-in (SmhvUISnapin) bind to data: a Windows Forms data grid view showing the DataSource rows in the view's columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        private OptionsColumn optionsColumn = new OptionsColumn();

        internal ColumnView View;

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get { return optionsColumn; } }
        public ColumnSortOrder SortOrder { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        // A column is shown while its VisibleIndex is not negative; shown anew, it goes last.
        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set
            {
                if (!value)
                {
                    VisibleIndex = -1;
                }
                else if (VisibleIndex < 0)
                {
                    VisibleIndex = View == null ? 0 : View.ShownColumns().Count;
                }
            }
        }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        internal GridColumnReadOnlyCollection(IList<GridColumn> columns)
            : base(columns)
        {
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn column in this)
                {
                    if (column.FieldName == fieldName)
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
        }
    }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Custom }

    public class GridLevelNode
    {
        private List<GridLevelNode> nodes = new List<GridLevelNode>();

        public string RelationName { get; set; }
        public List<GridLevelNode> Nodes { get { return nodes; } }
    }

    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
    }

    // Only Append and Remove act; the grid's own keys move between rows.
    public class EmbeddedNavigatorButtons
    {
        internal NavigatorButton Append = new NavigatorButton();
        internal NavigatorButton Remove = new NavigatorButton();

        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
        public NavigatorButton PrevPage { get; } = new NavigatorButton();
        public NavigatorButton NextPage { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
    }

    public class ControlNavigator
    {
        private EmbeddedNavigatorButtons buttons = new EmbeddedNavigatorButtons();

        public EmbeddedNavigatorButtons Buttons { get { return buttons; } }
        public System.Windows.Forms.Padding Margin { get; set; }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        // Makes the settings object of an editor named like "ImageComboBoxEdit".
        public RepositoryItem Add(string editorName)
        {
            string prefix = typeof(RepositoryItem).FullName;
            Type type = typeof(RepositoryItem).Assembly.GetType(prefix + editorName)
                ?? typeof(RepositoryItem).Assembly.GetType(prefix + (editorName.EndsWith("Edit") ? editorName.Substring(0, editorName.Length - 4) : editorName));
            if (type == null)
            {
                throw new ArgumentException("Unknown editor " + editorName);
            }
            RepositoryItem item = (RepositoryItem)Activator.CreateInstance(type);
            Add(item);
            return item;
        }
    }

    public class ViewFocusEventArgs : EventArgs
    {
    }

    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);

    // A data grid view that shows the rows of DataSource in the visible columns of MainView.
    // Row handles are the indexes of the rows in the data source's list.
    public class GridControl : DataGridView, ISupportInitialize
    {
        private object dataSource;
        private IList list = new object[0];
        private BaseView mainView;
        private bool loading;
        private List<BaseView> viewCollection = new List<BaseView>();
        private RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private FlowLayoutPanel navigator;
        private ComboBoxEdit cellEditor;
        private GridLevelNode levelTree = new GridLevelNode();
        private ControlNavigator embeddedNavigator = new ControlNavigator();
        private UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
        }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshDataSource();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                }
                ShowRows();
            }
        }

        /// <summary>
        /// FocusedView is always MainView in this stub, which shows no detail views. In DevExpress
        /// it can return a focused detail view.
        /// </summary>
        public BaseView FocusedView { get { return mainView; } }
        public List<BaseView> ViewCollection { get { return viewCollection; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public GridLevelNode LevelTree { get { return levelTree; } }
        public ControlNavigator EmbeddedNavigator { get { return embeddedNavigator; } }

        // The navigator shows Append and Remove buttons under the rows.
        public bool UseEmbeddedNavigator
        {
            get { return navigator != null; }
            set
            {
                if (value && navigator == null)
                {
                    navigator = new FlowLayoutPanel();
                    navigator.Dock = DockStyle.Bottom;
                    navigator.Height = 28;
                    Button append = new Button();
                    append.Text = "+";
                    append.Width = 28;
                    append.Click += delegate { AppendRow(); };
                    Button remove = new Button();
                    remove.Text = "-";
                    remove.Width = 28;
                    remove.Click += delegate { RemoveRow(); };
                    navigator.Controls.Add(append);
                    navigator.Controls.Add(remove);
                    Controls.Add(navigator);
                }
                else if (!value && navigator != null)
                {
                    Controls.Remove(navigator);
                    navigator = null;
                }
            }
        }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        public event ViewFocusEventHandler FocusedViewChanged;

        internal IList List { get { return list; } }

        private void AppendRow()
        {
            IBindingList bindingList = list as IBindingList;
            ColumnView view = mainView as ColumnView;
            if (bindingList == null || !bindingList.AllowNew || view == null)
            {
                return;
            }
            bindingList.AddNew();
            int rowHandle = list.Count - 1;
            ShowRows();
            view.FocusedRowHandle = rowHandle;
            GridView gridView = view as GridView;
            if (gridView != null)
            {
                gridView.RaiseInitNewRow(rowHandle);
            }
        }

        private void RemoveRow()
        {
            ColumnView view = mainView as ColumnView;
            if (view != null && view.FocusedRowHandle >= 0 && view.FocusedRowHandle < list.Count && !list.IsReadOnly)
            {
                list.RemoveAt(view.FocusedRowHandle);
                ShowRows();
            }
        }

        // A cell whose column edits with a combo box gets one laid over it; picking an item
        // writes the cell and raises the settings' EditValueChanged with the combo as sender.
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            GridColumn column = ColumnAt(e.ColumnIndex);
            RepositoryItemComboBox combo = column == null ? null : column.ColumnEdit as RepositoryItemComboBox;
            if (combo == null || e.RowIndex < 0)
            {
                return;
            }
            e.Cancel = true;
            CloseCellEditor();
            int row = e.RowIndex;
            int col = e.ColumnIndex;
            ComboBoxEdit editor = new ComboBoxEdit();
            editor.Properties.Items.AddRange(combo.Items);
            editor.EditValue = Rows[row].Cells[col].Value;
            editor.Bounds = GetCellDisplayRectangle(col, row, true);
            editor.EditValueChanged += delegate
            {
                if (editor.SelectedIndex >= 0)
                {
                    Rows[row].Cells[col].Value = editor.EditValue;
                    combo.RaiseEditValueChanged(editor);
                }
            };
            editor.Leave += delegate { CloseCellEditor(); };
            cellEditor = editor;
            Controls.Add(editor);
            editor.Focus();
        }

        private void CloseCellEditor()
        {
            if (cellEditor != null)
            {
                Controls.Remove(cellEditor);
                cellEditor = null;
            }
        }

        public void RefreshDataSource()
        {
            IList rows = dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
            list = rows ?? new object[0];
            ColumnView view = mainView as ColumnView;
            if (view != null && view.Columns.Count == 0 && dataSource != null)
            {
                view.PopulateColumns();
            }
            else
            {
                ShowRows();
            }
        }

        /// <summary>
        /// ForceInitialize does nothing in this stub, unlike DevExpress, which finishes the
        /// control's initialization at once. The grid here builds its columns and rows only when
        /// EndInit runs, or when MainView or DataSource is set.
        /// </summary>
        public void ForceInitialize()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            ShowRows();
        }

        internal object GetValue(int rowHandle, string fieldName)
        {
            if (rowHandle < 0 || rowHandle >= list.Count || fieldName == null)
            {
                return null;
            }
            object row = list[rowHandle];
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[fieldName];
            return property == null ? null : property.GetValue(row);
        }

        // Fills the grid's columns and rows again from the view's columns and the data list.
        internal void ShowRows()
        {
            ColumnView view = mainView as ColumnView;
            int focused = view == null ? -1 : view.FocusedRowHandle;
            CloseCellEditor();
            loading = true;
            try
            {
                Rows.Clear();
                Columns.Clear();
                if (view == null)
                {
                    return;
                }
                List<GridColumn> shown = view.ShownColumns();
                GridView gridView = view as GridView;
                bool editable = gridView == null || gridView.OptionsBehavior.Editable;
                foreach (GridColumn column in shown)
                {
                    DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemHyperLinkEdit ? (DataGridViewColumn)new DataGridViewLinkColumn() : new DataGridViewTextBoxColumn();
                    gridColumn.HeaderText = column.Caption ?? column.FieldName;
                    gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    gridColumn.ReadOnly = !editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
                    if (column.Width > 0)
                    {
                        gridColumn.Width = column.Width;
                    }
                    gridColumn.Tag = column;
                    RepositoryItemTextEdit textEdit = column.ColumnEdit as RepositoryItemTextEdit;
                    if (textEdit != null && textEdit.PasswordChar != '\0')
                    {
                        gridColumn.DefaultCellStyle.Format = "password";
                    }
                    Columns.Add(gridColumn);
                }
                if (gridView != null)
                {
                    ColumnHeadersVisible = gridView.OptionsView.ShowColumnHeaders;
                    MultiSelect = gridView.OptionsSelection.MultiSelect;
                }
                if (shown.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    object[] values = new object[shown.Count];
                    for (int c = 0; c < shown.Count; c++)
                    {
                        values[c] = GetValue(i, shown[c].FieldName);
                    }
                    Rows.Add(values);
                }
                if (focused >= 0 && focused < Rows.Count)
                {
                    CurrentCell = Rows[focused].Cells[0];
                }
            }
            finally
            {
                loading = false;
            }
            view.FocusChanged();
        }

        internal GridColumn ColumnAt(int index)
        {
            return index < 0 || index >= Columns.Count ? null : Columns[index].Tag as GridColumn;
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            ColumnView view = mainView as ColumnView;
            if (!loading && view != null)
            {
                view.FocusChanged();
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            ColumnView view = mainView as ColumnView;
            if (!loading && view != null)
            {
                view.RaiseSelectionChanged();
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.CellStyle.Format == "password" && e.Value != null)
            {
                e.Value = new string('*', Convert.ToString(e.Value).Length);
                e.FormattingApplied = true;
            }
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            ColumnView view = mainView as ColumnView;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (loading || view == null || column == null || e.RowIndex < 0 || e.RowIndex >= list.Count)
            {
                return;
            }
            object row = list[e.RowIndex];
            object value = Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[column.FieldName];
            if (property != null && !property.IsReadOnly)
            {
                property.SetValue(row, value);
            }
            view.RaiseCellValueChanged(e.RowIndex, column, value);
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            GridColumn column = ColumnAt(e.ColumnIndex);
            RepositoryItemHyperLinkEdit link = column == null ? null : column.ColumnEdit as RepositoryItemHyperLinkEdit;
            if (link != null && e.RowIndex >= 0)
            {
                link.RaiseOpenLink(this, new OpenLinkEventArgs(Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            }
        }

        /// <summary>
        /// A double click on a cell stands in for pressing the column editor's first button.
        /// DevExpress raises ButtonClick when an editor button itself is clicked. Here, if the
        /// editor has no buttons, the event args carry null.
        /// </summary>
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            GridColumn column = ColumnAt(e.ColumnIndex);
            RepositoryItemButtonEdit button = column == null ? null : column.ColumnEdit as RepositoryItemButtonEdit;
            if (button != null && !(button is RepositoryItemHyperLinkEdit) && e.RowIndex >= 0)
            {
                button.RaiseButtonClick(this, new ButtonPressedEventArgs(button.Buttons.Count > 0 ? button.Buttons[0] : null));
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (mainView != null)
            {
                mainView.RaiseDoubleClick(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (mainView != null)
            {
                mainView.RaiseMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (mainView != null)
            {
                mainView.RaiseMouseUp(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mainView != null && Rows.Count == 0)
            {
                int top = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
                mainView.RaiseEmptyForeground(e.Graphics, new Rectangle(0, top, ClientSize.Width, Math.Max(0, ClientSize.Height - top)));
            }
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            ColumnView view = mainView as ColumnView;
            if (!loading && view != null && !Columns[e.ColumnIndex].ReadOnly && IsCurrentCellDirty)
            {
                e.Cancel = !view.ValidateValue(e.FormattedValue);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor }

    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }

        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;

        internal void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        internal virtual void RaiseMouseUp(MouseEventArgs e)
        {
        }

        internal virtual void RaiseEmptyForeground(Graphics graphics, Rectangle bounds)
        {
        }

        public bool IsFocusedView
        {
            get { return GridControl != null && GridControl.FocusedView == this; }
        }

        public void Focus()
        {
            if (GridControl != null)
            {
                GridControl.Focus();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        internal FocusedRowChangedEventArgs(int focusedRowHandle)
        {
            FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        internal CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value1 { get; internal set; }
        public object Value2 { get; internal set; }
        public ColumnSortOrder SortOrder { get; internal set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class CustomDrawEventArgs : EventArgs
    {
        public Graphics Graphics { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    // A view of columns over the grid's rows; the row handle is the row's index in the data list.
    public class ColumnView : BaseView
    {
        private GridColumnCollection columns;
        private int focusedRowHandle = -1;

        public ColumnView()
        {
            columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get { return columns; } }
        public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(ShownColumns()); } }

        // The rows' list (a data table gives its view).
        public object DataSource { get { return GridControl == null ? null : GridControl.List; } }

        public int RowCount { get { return GridControl == null ? 0 : GridControl.List.Count; } }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                if (GridControl != null && value >= 0 && value < GridControl.Rows.Count && GridControl.Columns.Count > 0)
                {
                    GridControl.CurrentCell = GridControl.Rows[value].Cells[0];
                }
                else
                {
                    SetFocusedRow(value);
                }
            }
        }

        public GridColumn FocusedColumn
        {
            get { return GridControl == null || GridControl.CurrentCell == null ? null : GridControl.ColumnAt(GridControl.CurrentCell.ColumnIndex); }
            set
            {
                int index = value == null ? -1 : ShownColumns().IndexOf(value);
                if (index >= 0 && GridControl.CurrentCell != null)
                {
                    GridControl.CurrentCell = GridControl.Rows[GridControl.CurrentCell.RowIndex].Cells[index];
                }
            }
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        /// <summary>
        /// CustomColumnSort is never raised in this stub, so its handlers never run. DevExpress
        /// raises it while sorting a column whose SortMode is Custom, but this grid never sorts its
        /// rows.
        /// </summary>
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;

        // Asks ValidatingEditor about an edited value; a rejected one raises InvalidValueException,
        // whose ExceptionMode says whether to show an error.
        internal bool ValidateValue(object value)
        {
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor?.Invoke(this, args);
            if (args.Valid)
            {
                return true;
            }
            InvalidValueExceptionEventArgs invalid = new InvalidValueExceptionEventArgs();
            InvalidValueException?.Invoke(this, invalid);
            if (invalid.ExceptionMode == ExceptionMode.DisplayError)
            {
                MessageBox.Show("Invalid value");
            }
            return false;
        }

        internal List<GridColumn> ShownColumns()
        {
            List<GridColumn> list = new List<GridColumn>();
            foreach (GridColumn column in columns)
            {
                if (column.Visible)
                {
                    list.Add(column);
                }
            }
            list.Sort(delegate (GridColumn a, GridColumn b) { return a.VisibleIndex.CompareTo(b.VisibleIndex); });
            return list;
        }

        internal void FocusChanged()
        {
            SetFocusedRow(GridControl == null || GridControl.CurrentCell == null ? -1 : GridControl.CurrentCell.RowIndex);
        }

        private void SetFocusedRow(int rowHandle)
        {
            int prev = focusedRowHandle;
            focusedRowHandle = rowHandle;
            if (prev != rowHandle)
            {
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(rowHandle));
            }
        }

        internal void RaiseSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        internal void RaiseCellValueChanged(int rowHandle, GridColumn column, object value)
        {
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        // Makes one visible column for each field of the grid's data source.
        public void PopulateColumns()
        {
            PopulateColumns(GridControl == null ? null : GridControl.DataSource);
        }

        public void PopulateColumns(object dataSource)
        {
            columns.Clear();
            if (dataSource != null)
            {
                int index = 0;
                foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
                {
                    GridColumn column = new GridColumn();
                    column.FieldName = property.Name;
                    column.Caption = property.DisplayName;
                    column.VisibleIndex = index++;
                    columns.Add(column);
                }
            }
            RefreshData();
        }

        public void RefreshData()
        {
            if (GridControl != null)
            {
                GridControl.ShowRows();
            }
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return GridControl == null ? null : GridControl.GetValue(rowHandle, fieldName);
        }

        /// <summary>
        /// The text is the raw value passed through Convert.ToString, so a null value or an invalid
        /// handle gives an empty string. DevExpress instead formats the value through the column's
        /// editor and display format.
        /// </summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return Convert.ToString(GetRowCellValue(rowHandle, column));
        }

        public DataRow GetDataRow(int rowHandle)
        {
            if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.List.Count)
            {
                return null;
            }
            DataRowView view = GridControl.List[rowHandle] as DataRowView;
            return view == null ? null : view.Row;
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(focusedRowHandle);
        }

        /// <summary>
        /// The focused row handle is returned as the data source index. This stub never sorts,
        /// filters or groups rows, so the two always agree here, while in DevExpress they can
        /// differ.
        /// </summary>
        public int GetFocusedDataSourceRowIndex()
        {
            return focusedRowHandle;
        }

        /// <summary>
        /// The handle comes back unchanged for the same reason. DevExpress maps it through sorting,
        /// filtering and grouping.
        /// </summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return rowHandle;
        }

        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            if (GridControl != null)
            {
                foreach (DataGridViewRow row in GridControl.SelectedRows)
                {
                    rows.Add(row.Index);
                }
                rows.Sort();
            }
            return rows.ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count)
            {
                GridControl.Rows[rowHandle].Selected = true;
            }
        }

        public void ClearSelection()
        {
            if (GridControl != null)
            {
                GridControl.ClearSelection();
            }
        }

        public bool UpdateCurrentRow()
        {
            if (GridControl == null || !GridControl.EndEdit())
            {
                return false;
            }
            IEditableObject row = focusedRowHandle >= 0 && focusedRowHandle < GridControl.List.Count ? GridControl.List[focusedRowHandle] as IEditableObject : null;
            if (row != null)
            {
                row.EndEdit();
            }
            return true;
        }

        public bool ValidateEditor()
        {
            return GridControl == null || GridControl.EndEdit();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool InRow { get { return RowHandle >= 0; } }
        public bool InRowCell { get { return RowHandle >= 0 && Column != null; } }
        public bool InColumn { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridMenuEventArgs : EventArgs
    {
        private DevExpress.Utils.Menu.DXPopupMenu menu = new DevExpress.Utils.Menu.DXPopupMenu();

        internal GridMenuEventArgs(ViewInfo.GridHitInfo hitInfo)
        {
            HitInfo = hitInfo;
        }

        public DevExpress.Utils.Menu.DXPopupMenu Menu { get { return menu; } }
        public ViewInfo.GridHitInfo HitInfo { get; private set; }
    }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }

    public enum GridMultiSelectMode { RowSelect, CellSelect }

    /// <summary>
    /// This stub's grid reads only ShowColumnHeaders. ShowGroupPanel and ShowIndicator start false
    /// here, while DevExpress starts them true.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowDetailButtons { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowVertLines { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool KeepFocusedRowOnUpdate { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
        public bool InvertSelection { get; set; }
    }

    /// <summary>
    /// This stub never reads these settings, and all of them start false. DevExpress allows column
    /// moving, filtering, grouping and sorting by default.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; }
        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowQuickHideColumns { get; set; }
        public bool AllowSort { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; }
        public bool AllowFilterEditor { get; set; }
        public bool AllowFilterIncrementalSearch { get; set; }
        public bool AllowMRUFilterList { get; set; }
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; }
        public bool FilterEditorUseMenuForOperandsAndOperators { get; set; }
        public bool ShowAllTableValuesInCheckedFilterPopup { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
        public bool ShowAutoFilterRowItem { get; set; }
        public bool ShowDateTimeGroupIntervalItems { get; set; }
        public bool ShowGroupSortSummaryItems { get; set; }
    }

    public class GridViewAppearances
    {
        private AppearanceObject evenRow = new AppearanceObject();
        private AppearanceObject oddRow = new AppearanceObject();
        private AppearanceObject horzLine = new AppearanceObject();
        private AppearanceObject vertLine = new AppearanceObject();
        private AppearanceObject rowSeparator = new AppearanceObject();

        public AppearanceObject EvenRow { get { return evenRow; } }
        public AppearanceObject OddRow { get { return oddRow; } }
        public AppearanceObject HorzLine { get { return horzLine; } }
        public AppearanceObject VertLine { get { return vertLine; } }
        public AppearanceObject RowSeparator { get { return rowSeparator; } }
    }

    public class GridView : ColumnView
    {
        private GridOptionsView optionsView = new GridOptionsView();
        private GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        private GridOptionsSelection optionsSelection = new GridOptionsSelection();
        private GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        private GridOptionsFilter optionsFilter = new GridOptionsFilter();
        private GridOptionsMenu optionsMenu = new GridOptionsMenu();
        private GridViewAppearances appearance = new GridViewAppearances();

        public GridView()
        {
        }

        public GridView(GridControl grid)
        {
            GridControl = grid;
        }

        public GridOptionsView OptionsView { get { return optionsView; } }
        public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridOptionsFilter OptionsFilter { get { return optionsFilter; } }
        public GridOptionsMenu OptionsMenu { get { return optionsMenu; } }
        public GridViewAppearances Appearance { get { return appearance; } }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event GridMenuEventHandler ShowGridMenu;
        public event InitNewRowEventHandler InitNewRow;

        internal void RaiseInitNewRow(int rowHandle)
        {
            InitNewRowEventArgs args = new InitNewRowEventArgs();
            args.RowHandle = rowHandle;
            InitNewRow?.Invoke(this, args);
        }

        // Rows stay in the data source's order: no column is sorted.
        public GridColumnReadOnlyCollection SortedColumns
        {
            get { return new GridColumnReadOnlyCollection(new List<GridColumn>()); }
        }

        public ViewInfo.GridHitInfo CalcHitInfo(Point point)
        {
            ViewInfo.GridHitInfo info = new ViewInfo.GridHitInfo();
            DataGridView.HitTestInfo hit = GridControl == null ? DataGridView.HitTestInfo.Nowhere : GridControl.HitTest(point.X, point.Y);
            info.RowHandle = hit.Type == DataGridViewHitTestType.Cell ? hit.RowIndex : -1;
            info.Column = GridControl == null ? null : GridControl.ColumnAt(hit.ColumnIndex);
            info.InColumn = hit.Type == DataGridViewHitTestType.ColumnHeader;
            return info;
        }

        // A right click raises ShowGridMenu, whose handlers open their own popup menus.
        internal override void RaiseMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && ShowGridMenu != null)
            {
                ShowGridMenu(this, new GridMenuEventArgs(CalcHitInfo(e.Location)));
            }
        }

        internal override void RaiseEmptyForeground(Graphics graphics, Rectangle bounds)
        {
            if (CustomDrawEmptyForeground != null)
            {
                CustomDrawEventArgs args = new CustomDrawEventArgs();
                args.Graphics = graphics;
                args.Bounds = bounds;
                CustomDrawEmptyForeground(this, args);
            }
        }

        /// <summary>
        /// IsGroupRow always gives false in this stub, which has no grouping. DevExpress gives true
        /// for the handles of group rows.
        /// </summary>
        public bool IsGroupRow(int rowHandle)
        {
            return false;
        }

        /// <summary>
        /// CollapseMasterRow does nothing here, unlike DevExpress, which collapses the master row's
        /// details. This stub shows no detail views and never reads LevelTree.
        /// </summary>
        public void CollapseMasterRow(int rowHandle)
        {
        }
    }
}
