// Stand-in for the DevExpress WinForms vertical grid (DevExpress.XtraVerticalGrid: one record
// shown as rows of caption and cells; outside code, not available here): only the members this
// product calls. The grid holds its rows and shows them in plain Windows Forms controls: per row
// its caption, then one editor (built from the cell's RowEdit) per properties entry. What the user
// types into a cell is the cell's value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridControlBase : Panel
    {
        private readonly Dictionary<RowProperties, BaseEdit> _editors = new Dictionary<RowProperties, BaseEdit>();
        private int _rowHeaderWidth = 100;
        private bool _dirty;
        private bool _rebuildPosted;
        private bool _showingValue;
        private BaseRow _focusedRow;
        private int _focusedCellIndex;

        public VGridControlBase()
        {
            AutoScroll = true;
            Rows = new VGridRows(this, null);
            RowsIterator = new VGridRowsIterator(this);
        }

        public VGridRows Rows { get; }

        public VGridRowsIterator RowsIterator { get; }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>
        /// Never read in this stub; DevExpress paints the grid with it.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public int RowHeaderWidth
        {
            get { return _rowHeaderWidth; }
            set { _rowHeaderWidth = value; OnStructureChanged(); }
        }

        /// <summary>The row whose cell has the focus.</summary>
        public BaseRow FocusedRow
        {
            get { return _focusedRow; }
        }

        /// <summary>The grid shows one record.</summary>
        public int FocusedRecord
        {
            get { return 0; }
        }

        public int FocusedRecordCellIndex
        {
            get { return _focusedCellIndex; }
        }

        /// <summary>
        /// The record index is ignored in this stub because each cell holds one value, while in
        /// DevExpress a bound grid returns the value of that record.
        /// </summary>
        public object GetCellValue(BaseRow row, int recordIndex)
        {
            return row.Properties.Value;
        }

        public object GetCellValue(MultiEditorRow row, int recordIndex, int cellIndex)
        {
            return row.PropertiesCollection[cellIndex].Value;
        }

        public void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            row.Properties.Value = value;
        }

        public void SetCellValue(MultiEditorRow row, int recordIndex, int cellIndex, object value)
        {
            row.PropertiesCollection[cellIndex].Value = value;
        }

        /// <summary>Takes the focused editor's text into its cell.</summary>
        public void CloseEditor()
        {
            var focused = _editors.FirstOrDefault(p => p.Value.Focused);
            if (focused.Key != null) focused.Key.Value = focused.Value.EditValue;
        }

        public void UpdateFocusedRecord()
        {
            CloseEditor();
        }

        internal void OnStructureChanged()
        {
            _dirty = true;
            if (IsHandleCreated && !_rebuildPosted)
            {
                _rebuildPosted = true;
                BeginInvoke(new Action(RebuildIfDirty));
            }
        }

        internal void OnValueChanged(RowProperties properties)
        {
            BaseEdit editor;
            if (_showingValue || !_editors.TryGetValue(properties, out editor)) return;
            _showingValue = true;
            try
            {
                editor.EditValue = properties.Value;
            }
            finally
            {
                _showingValue = false;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RebuildIfDirty();
        }

        private void RebuildIfDirty()
        {
            _rebuildPosted = false;
            if (!_dirty || IsDisposed) return;
            _dirty = false;
            SuspendLayout();
            foreach (Control control in Controls.Cast<Control>().ToList()) control.Dispose();
            _editors.Clear();
            int y = 0;
            AddRowControls(Rows, 0, ref y);
            ResumeLayout();
        }

        private void AddRowControls(VGridRows rows, int level, ref int y)
        {
            foreach (BaseRow row in rows)
            {
                var line = new Panel { Location = new Point(0, y), Size = new Size(ClientSize.Width, 22), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
                var cells = row is MultiEditorRow ? ((MultiEditorRow)row).PropertiesCollection.Cast<RowProperties>().ToList() : new List<RowProperties> { row.Properties };
                var caption = new Label
                {
                    Text = string.Join(" ", cells.Select(c => c.Caption).Where(c => !string.IsNullOrEmpty(c))),
                    Dock = row is CategoryRow ? DockStyle.Fill : DockStyle.Left,
                    Width = _rowHeaderWidth,
                    Padding = new Padding(level * 12, 0, 0, 0),
                    TextAlign = ContentAlignment.MiddleLeft,
                    AutoEllipsis = true
                };
                if (row is CategoryRow)
                {
                    caption.Font = new Font(caption.Font, FontStyle.Bold);
                    caption.BackColor = SystemColors.ControlLight;
                }
                else
                {
                    var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = cells.Count, RowCount = 1, Margin = Padding.Empty };
                    for (int i = 0; i < cells.Count; i++)
                    {
                        var multiProperties = cells[i] as MultiEditorRowProperties;
                        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, multiProperties != null && multiProperties.CellWidth > 0 ? multiProperties.CellWidth : 100));
                        table.Controls.Add(CreateCellEditor(row, cells[i], i), i, 0);
                    }
                    line.Controls.Add(table);
                }
                line.Controls.Add(caption);
                Controls.Add(line);
                y += line.Height;
                AddRowControls(row.ChildRows, level + 1, ref y);
            }
        }

        private BaseEdit CreateCellEditor(BaseRow row, RowProperties properties, int cellIndex)
        {
            var editor = properties.RowEdit?.CreateEditor() ?? new TextEdit();
            editor.Dock = DockStyle.Fill;
            editor.Margin = Padding.Empty;
            editor.CellReadOnly = properties.ReadOnly == true;
            editor.EditValue = properties.Value;
            editor.Enter += (s, e) =>
            {
                _focusedRow = row;
                _focusedCellIndex = cellIndex;
            };
            editor.EditValueChanged += (s, e) =>
            {
                if (_showingValue) return;
                _showingValue = true;
                try
                {
                    properties.Value = editor.EditValue;
                }
                finally
                {
                    _showingValue = false;
                }
            };
            _editors[properties] = editor;
            return editor;
        }
    }

    public class VGridControl : VGridControlBase
    {
    }

    /// <summary>Visits rows and their child rows in order until the operation stops it.</summary>
    public class VGridRowsIterator
    {
        private readonly VGridControlBase _grid;

        internal VGridRowsIterator(VGridControlBase grid)
        {
            _grid = grid;
        }

        public void DoOperation(RowOperation operation)
        {
            DoLocalOperation(operation, _grid.Rows);
        }

        public void DoLocalOperation(RowOperation operation, VGridRows rows)
        {
            Iterate(operation, rows);
        }

        private static bool Iterate(RowOperation operation, VGridRows rows)
        {
            foreach (BaseRow row in rows.ToList())
            {
                if (!operation.CanContinueIteration(row)) return false;
                operation.Execute(row);
                if (!Iterate(operation, row.ChildRows)) return false;
            }
            return true;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    /// <summary>Event data of a changed cell; the product only names this namespace.</summary>
    public class CellValueChangedEventArgs : EventArgs
    {
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public abstract class RowOperation
    {
        public abstract void Execute(BaseRow row);

        public virtual bool CanContinueIteration(BaseRow row)
        {
            return true;
        }
    }

    /// <summary>Rows of the grid or the child rows of a row.</summary>
    public class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> _rows = new List<BaseRow>();
        private readonly VGridControlBase _grid;
        private readonly BaseRow _parentRow;

        internal VGridRows(VGridControlBase grid, BaseRow parentRow)
        {
            _grid = grid;
            _parentRow = parentRow;
        }

        public int Count
        {
            get { return _rows.Count; }
        }

        public void Add(BaseRow row)
        {
            Insert(row, _rows.Count);
        }

        public void Insert(BaseRow row, int position)
        {
            _rows.Insert(position, row);
            row.Grid = _grid;
            row.ParentRow = _parentRow;
            Grid?.OnStructureChanged();
        }

        private VGridControlBase Grid
        {
            get { return _grid ?? _parentRow.Grid; }
        }

        public IEnumerator<BaseRow> GetEnumerator()
        {
            return _rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class BaseRow
    {
        private VGridControlBase _grid;

        protected BaseRow()
        {
            ChildRows = new VGridRows(null, this);
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public VGridRows ChildRows { get; }

        public abstract RowProperties Properties { get; }

        internal BaseRow ParentRow { get; set; }

        internal VGridControlBase Grid
        {
            get { return _grid ?? ParentRow?.Grid; }
            set { _grid = value; }
        }
    }

    /// <summary>Caption, editor, read-only state and value of one cell.</summary>
    public class RowProperties
    {
        private string _caption;
        private bool? _readOnly;
        private RepositoryItem _rowEdit;
        private object _value;

        internal BaseRow Row { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; Row?.Grid?.OnStructureChanged(); }
        }

        public bool? ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; Row?.Grid?.OnStructureChanged(); }
        }

        public RepositoryItem RowEdit
        {
            get { return _rowEdit; }
            set { _rowEdit = value; Row?.Grid?.OnStructureChanged(); }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; Row?.Grid?.OnValueChanged(this); }
        }
    }

    public class MultiEditorRowProperties : RowProperties
    {
        public int CellWidth { get; set; }
    }

    public class MultiEditorRowPropertiesCollection : IEnumerable<MultiEditorRowProperties>
    {
        private readonly List<MultiEditorRowProperties> _items = new List<MultiEditorRowProperties>();
        private readonly MultiEditorRow _row;

        internal MultiEditorRowPropertiesCollection(MultiEditorRow row)
        {
            _row = row;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public MultiEditorRowProperties this[int index]
        {
            get { return _items[index]; }
        }

        public MultiEditorRowProperties Add()
        {
            var properties = new MultiEditorRowProperties();
            Insert(_items.Count, properties);
            return properties;
        }

        public void Insert(int index, MultiEditorRowProperties properties)
        {
            _items.Insert(index, properties);
            properties.Row = _row;
            _row.Grid?.OnStructureChanged();
        }

        public IEnumerator<MultiEditorRowProperties> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class EditorRow : BaseRow
    {
        private readonly RowProperties _properties;

        public EditorRow()
        {
            _properties = new RowProperties { Row = this };
        }

        public override RowProperties Properties
        {
            get { return _properties; }
        }
    }

    /// <summary>
    /// Here this derives from EditorRow, so a category row has a value and passes an "is EditorRow"
    /// test; in DevExpress it derives from BaseRow.
    /// </summary>
    public class CategoryRow : EditorRow
    {
    }

    /// <summary>A row with several cells side by side.</summary>
    public class MultiEditorRow : BaseRow
    {
        public MultiEditorRow()
        {
            PropertiesCollection = new MultiEditorRowPropertiesCollection(this);
        }

        public MultiEditorRowPropertiesCollection PropertiesCollection { get; }

        /// <summary>The first cell.</summary>
        public override RowProperties Properties
        {
            get { return PropertiesCollection.Count > 0 ? PropertiesCollection[0] : null; }
        }
    }
}
