// Stand-in for the DevExpress WinForms grid (outside code, not available here): only the members
// this product calls, written from its calls. The grid reads its rows from DataSource/DataMember
// (a list, a BindingSource, or a member list of the BindingSource's current object) and shows them
// read-only in a plain DataGridView: the main view's visible columns, which share its width by their
// Width as DevExpress's grid view does by default, and for an expanded master
// row the rows of its detail level (GridLevelNode.RelationName) below it, in the detail view's
// columns. CustomColumnDisplayText and CustomDrawCell are raised for every cell it shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
    }

    public class GridLevelTree : GridLevelNode
    {
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        private readonly DataGridView _grid = new DataGridView();
        private readonly HashSet<int> _expandedRows = new HashSet<int>();
        private object _dataSource;
        private string _dataMember = "";
        private BaseView _mainView;
        private IBindingList _boundSource;
        private IBindingList _boundList;
        private IList _rows = new object[0];
        private int _updateLock;
        private bool _initializing;

        public GridControl()
        {
            _grid.Dock = DockStyle.Fill;
            // Cells here are always read-only, whatever OptionsBehavior.Editable and
            // OptionsColumn.AllowEdit say, and ColumnEdit takes no part in display. DevExpress's
            // grid view is editable by default.
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.MultiSelect = false;
            _grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(_grid);
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                _expandedRows.Clear();
                RefreshDataSource();
            }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set
            {
                _dataMember = value ?? "";
                _expandedRows.Clear();
                RefreshDataSource();
            }
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value != null) value.GridControl = this;
            }
        }

        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public object MenuManager { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public void BeginUpdate()
        {
            _updateLock++;
        }

        public void EndUpdate()
        {
            if (_updateLock > 0) _updateLock--;
            RefreshDataSource();
        }

        /// <summary>Reads the rows from the data source again and shows them.</summary>
        public void RefreshDataSource()
        {
            if (_updateLock > 0 || _initializing) return;
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new Action(RefreshDataSource));
                return;
            }
            Bind(ref _boundSource, _dataSource as IBindingList);
            object list = ResolveList();
            Bind(ref _boundList, list as IBindingList);
            _rows = list as IList ?? (list as IEnumerable)?.Cast<object>().ToList() ?? (IList)new object[0];
            (_mainView as ColumnView)?.DataController.SetList(_rows);
            Fill();
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            RefreshDataSource();
        }

        private void Bind(ref IBindingList bound, IBindingList list)
        {
            if (bound == list) return;
            if (bound != null) bound.ListChanged -= BoundList_ListChanged;
            bound = list;
            if (bound != null) bound.ListChanged += BoundList_ListChanged;
        }

        private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshDataSource();
        }

        private object ResolveList()
        {
            object source = _dataSource is IListSource listSource ? listSource.GetList() : _dataSource;
            if (source == null || string.IsNullOrEmpty(_dataMember)) return source is IEnumerable ? source : source == null ? null : new[] { source };
            // The member is read from the current object (a BindingSource's position, else the first one).
            int position = Math.Max((source as BindingSource)?.Position ?? 0, 0);
            object current = source is IList list ? (list.Count > 0 ? list[Math.Min(position, list.Count - 1)] : null) : source;
            PropertyDescriptor member = current == null ? null : TypeDescriptor.GetProperties(current)[_dataMember];
            return member?.GetValue(current);
        }

        private GridLevelNode DetailLevel
        {
            get { return LevelTree.Nodes.FirstOrDefault(n => n.LevelTemplate is ColumnView && !string.IsNullOrEmpty(n.RelationName)); }
        }

        /// <summary>Shows the main view's rows, and the detail rows of every expanded master row.</summary>
        internal void Fill()
        {
            if (_updateLock > 0 || _initializing) return;
            ColumnView master = _mainView as ColumnView;
            ColumnView detail = DetailLevel?.LevelTemplate as ColumnView;
            _grid.Rows.Clear();
            _grid.Columns.Clear();
            if (master == null) return;
            List<GridColumn> masterColumns = master.GetShownColumns(_rows);
            List<GridColumn> detailColumns = detail == null ? new List<GridColumn>() : detail.GetShownColumns(null);
            foreach (GridColumn column in masterColumns.Concat(detailColumns))
            {
                // Beside a detail level the main view's columns take the width of their texts, the detail view's share the rest.
                DataGridViewAutoSizeColumnMode mode = detailColumns.Count > 0 && masterColumns.Contains(column) ? DataGridViewAutoSizeColumnMode.AllCells : DataGridViewAutoSizeColumnMode.Fill;
                // Columns here can't be sorted by clicking their headers, and BeginSort/EndSort do
                // nothing, so rows always keep their list order. DevExpress's grid view lets users
                // sort by column headers by default.
                DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn { HeaderText = column.Caption ?? column.FieldName, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = mode };
                if (column.Width > 0) gridColumn.FillWeight = column.Width;
                _grid.Columns.Add(gridColumn);
            }
            GridView masterGrid = master as GridView;
            if (masterGrid != null) masterGrid.ApplyLook(_grid);
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int i = 0; i < _rows.Count; i++)
            {
                // Detail rows go into the same flat grid below their master row, their cells
                // shifted right past the master columns. DevExpress shows them instead in a nested
                // detail view, with tabs where ShowDetailTabs is set. That option has no effect
                // here.
                rows.Add(master.CreateRow(_grid, 0, masterColumns, i, _rows[i], new RowTag(i, -1)));
                if (_expandedRows.Contains(i)) rows.AddRange(CreateDetailRows(i, masterColumns.Count, detailColumns));
            }
            _grid.Rows.AddRange(rows.ToArray());
        }

        /// <summary>
        /// Rows can't be collapsed here. An expanded row stays so until DataSource or DataMember is
        /// set again, and expanding it a second time does nothing.
        /// </summary>
        internal void ExpandMasterRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= _rows.Count || DetailLevel == null || !_expandedRows.Add(rowHandle)) return;
            int index = _grid.Rows.Cast<DataGridViewRow>().ToList().FindIndex(r => ((RowTag)r.Tag).MasterRow == rowHandle && ((RowTag)r.Tag).DetailRow < 0);
            if (index < 0) return;
            ColumnView master = (ColumnView)_mainView;
            int masterColumnCount = master.GetShownColumns(_rows).Count;
            ColumnView detail = (ColumnView)DetailLevel.LevelTemplate;
            DataGridViewRow[] detailRows = CreateDetailRows(rowHandle, masterColumnCount, detail.GetShownColumns(null)).ToArray();
            if (detailRows.Length > 0) _grid.Rows.InsertRange(index + 1, detailRows);
        }

        private IEnumerable<DataGridViewRow> CreateDetailRows(int masterRow, int columnOffset, List<GridColumn> detailColumns)
        {
            GridLevelNode level = DetailLevel;
            ColumnView detail = (ColumnView)level.LevelTemplate;
            object masterItem = _rows[masterRow];
            PropertyDescriptor relation = TypeDescriptor.GetProperties(masterItem)[level.RelationName];
            IList detailList = (relation?.GetValue(masterItem) as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            // Like a detail clone, the template view answers for this master row while its rows are made.
            detail.SourceRow = masterItem;
            detail.DataController.SetList(detailList);
            for (int i = 0; i < detailList.Count; i++)
            {
                rows.Add(detail.CreateRow(_grid, columnOffset, detailColumns, i, detailList[i], new RowTag(masterRow, i)));
            }
            detail.SourceRow = null;
            return rows;
        }

        internal class RowTag
        {
            public RowTag(int masterRow, int detailRow)
            {
                MasterRow = masterRow;
                DetailRow = detailRow;
            }

            public int MasterRow { get; }
            public int DetailRow { get; }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    public class GridColumn
    {
        private int _visibleIndex = -1;

        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public string Name { get; set; }
        public int Width { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public DevExpress.Utils.FormatInfo DisplayFormat { get; } = new DevExpress.Utils.FormatInfo();

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set
            {
                if (value && _visibleIndex < 0) _visibleIndex = int.MaxValue;
                if (!value) _visibleIndex = -1;
            }
        }

        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set { _visibleIndex = value; }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, DevExpress.Utils.AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public DevExpress.Utils.AppearanceObject Appearance { get; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            ListSourceRowIndex = listSourceRowIndex;
        }

        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    /// <summary>The rows a view shows, by their index in the list source.</summary>
    public class ViewDataController
    {
        private IList _list = new object[0];

        public int ListSourceRowCount
        {
            get { return _list.Count; }
        }

        public object GetListSourceRow(int listSourceRowIndex)
        {
            return listSourceRowIndex >= 0 && listSourceRowIndex < _list.Count ? _list[listSourceRowIndex] : null;
        }

        internal void SetList(IList list)
        {
            _list = list ?? new object[0];
        }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public ViewDataController DataController { get; } = new ViewDataController();

        /// <summary>For a detail view: the master row its rows belong to.</summary>
        public object SourceRow { get; internal set; }

        public void LayoutChanged()
        {
            GridControl?.Fill();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public abstract class ColumnView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public int RowCount
        {
            get { return DataController.ListSourceRowCount; }
        }

        /// <summary>
        /// Row handles here are plain list indices, since nothing sorts, groups or filters the
        /// rows. In DevExpress they stop matching list order once rows are sorted or grouped.
        /// </summary>
        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex >= 0 && rowVisibleIndex < RowCount ? rowVisibleIndex : GridControl.InvalidRowHandle;
        }

        public void BeginSort()
        {
        }

        public void EndSort()
        {
        }

        /// <summary>The visible columns in order; without any columns, one per property of the rows.</summary>
        internal List<GridColumn> GetShownColumns(IList rows)
        {
            if (Columns.Count == 0 && rows != null && rows.Count > 0)
            {
                int index = 0;
                return TypeDescriptor.GetProperties(rows[0]).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable)
                    .Select(p => new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = index++ }).ToList();
            }
            return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        }

        internal DataGridViewRow CreateRow(DataGridView grid, int columnOffset, List<GridColumn> columns, int listIndex, object item, GridControl.RowTag tag)
        {
            DataGridViewRow row = new DataGridViewRow { Tag = tag };
            row.CreateCells(grid);
            PropertyDescriptorCollection properties = item == null ? null : TypeDescriptor.GetProperties(item);
            for (int i = 0; i < columns.Count; i++)
            {
                GridColumn column = columns[i];
                object value = properties?[column.FieldName]?.GetValue(item);
                string format = column.DisplayFormat.FormatString;
                string text = value is IFormattable formattable && !string.IsNullOrEmpty(format) ? formattable.ToString(format, null) : Convert.ToString(value);
                CustomColumnDisplayTextEventArgs displayArgs = new CustomColumnDisplayTextEventArgs(column, value, text, listIndex);
                CustomColumnDisplayText?.Invoke(this, displayArgs);
                DataGridViewCell cell = row.Cells[columnOffset + i];
                cell.Value = displayArgs.DisplayText;
                OnCellShown(grid, cell, column, listIndex, value);
            }
            return row;
        }

        internal virtual void OnCellShown(DataGridView grid, DataGridViewCell cell, GridColumn column, int rowHandle, object value)
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        CellFocus,
        RowFocus
    }

    public class GridViewAppearances
    {
        public DevExpress.Utils.AppearanceObject EvenRow { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject FocusedRow { get; } = new DevExpress.Utils.AppearanceObject();
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool EnableAppearanceEvenRow { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool FilterEditorUseMenuForOperandsAndOperators { get; set; } = true;
    }

    public class GridView : ColumnView
    {
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

        /// <summary>Shows the detail rows of a master row of the main view below it.</summary>
        public void ExpandMasterRow(int rowHandle)
        {
            if (GridControl != null && GridControl.MainView == this) GridControl.ExpandMasterRow(rowHandle);
        }

        /// <summary>
        /// Only the indicator column, the even-row back colour and the focused-row back and fore
        /// colours are carried over. Unlike DevExpress, the group panel, auto-filter row, menus,
        /// filter options and focus rectangle style have no effect here.
        /// </summary>
        internal void ApplyLook(DataGridView grid)
        {
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            if (OptionsView.EnableAppearanceEvenRow && Appearance.EvenRow.Options.UseBackColor)
                grid.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
            if (Appearance.FocusedRow.Options.UseBackColor) grid.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (Appearance.FocusedRow.Options.UseForeColor) grid.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
        }

        /// <summary>
        /// The event is raised once per cell when rows are built, not on each paint as in
        /// DevExpress. Only the handler's changes to the appearance's Font and ForeColor are kept.
        /// Anything the handler draws, and any other appearance setting, never reaches the cell.
        /// </summary>
        internal override void OnCellShown(DataGridView grid, DataGridViewCell cell, GridColumn column, int rowHandle, object value)
        {
            if (CustomDrawCell == null) return;
            DevExpress.Utils.AppearanceObject appearance = new DevExpress.Utils.AppearanceObject { Font = grid.Font, ForeColor = grid.ForeColor };
            CustomDrawCell(this, new RowCellCustomDrawEventArgs(rowHandle, column, value, appearance));
            if (appearance.Font != grid.Font) cell.Style.Font = appearance.Font;
            if (appearance.ForeColor != grid.ForeColor) cell.Style.ForeColor = appearance.ForeColor;
        }
    }
}
