// Stand-in for the DevExpress WinForms tree list (outside code, not available here): only the
// members this product calls, written from its calls. The tree list takes its records from its
// DataSource (a list, or TreeList.IVirtualTreeListData for the children and cell values), builds
// its nodes from them and shows them in a plain TreeView: one line per node with the visible
// columns' values; an editable bool column is shown as the node's check box.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class GetSelectImageEventArgs : EventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, int nodeImageIndex)
        {
            Node = node;
            NodeImageIndex = nodeImageIndex;
        }

        public TreeListNode Node { get; }
        public int NodeImageIndex { get; set; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node)
        {
            Node = node;
        }

        public object Node { get; }
        public IList Children { get; set; }
    }

    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        public object Node { get; }
        public TreeListColumn Column { get; }
        public object CellData { get; set; }
    }

    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object node, TreeListColumn column, object newCellData)
        {
            Node = node;
            Column = column;
            NewCellData = newCellData;
        }

        public object Node { get; }
        public TreeListColumn Column { get; }
        public object NewCellData { get; }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    public class TreeList : UserControl, ISupportInitialize
    {
        /// <summary>Data given as a virtual tree: children and cell values come through these calls.</summary>
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        private readonly TreeView _view = new TreeView();
        private object _dataSource;
        private TreeListNode _focusedNode;
        private TreeListColumn _checkColumn;
        private int _updateLock;
        private int _nextId;
        private bool _syncing;

        public TreeList()
        {
            Nodes = new TreeListNodes(this);
            _view.Dock = DockStyle.Fill;
            _view.HideSelection = false;
            _view.AfterSelect += (s, e) => { if (!_syncing) FocusedNode = e.Node?.Tag as TreeListNode; };
            _view.AfterExpand += (s, e) => OnViewExpandChanged(e.Node, true);
            _view.AfterCollapse += (s, e) => OnViewExpandChanged(e.Node, false);
            _view.AfterCheck += View_AfterCheck;
            _view.KeyUp += (s, e) => OnKeyUp(e);
            Controls.Add(_view);
        }

        public event GetSelectImageEventHandler GetSelectImage;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        /// <summary>
        /// Appearance and the view options are stored but never read: the plain TreeView ignores
        /// them, while DevExpress applies them when it draws the tree.
        /// </summary>
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        /// <summary>
        /// The TreeView is never given this list, so the image indexes set in GetSelectImage show
        /// nothing here, unlike DevExpress, which draws node images from it.
        /// </summary>
        public object SelectImageList { get; set; }
        public TreeListNodes Nodes { get; }

        /// <summary>A list of records, or an IVirtualTreeListData; setting it builds the nodes anew.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource is IBindingList oldList) oldList.ListChanged -= DataSource_ListChanged;
                _dataSource = value;
                if (_dataSource is IBindingList newList) newList.ListChanged += DataSource_ListChanged;
                RefreshDataSource();
            }
        }

        public TreeListNode FocusedNode
        {
            get { return _focusedNode; }
            set
            {
                if (value == _focusedNode) return;
                _focusedNode = value;
                _syncing = true;
                _view.SelectedNode = value?.View;
                _syncing = false;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(value));
            }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            FocusedNode = node;
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node?.Record;
        }

        public TreeListNode FindNodeByID(int id)
        {
            TreeListNode found = null;
            Visit(Nodes, node => { if (found == null && node.Id == id) found = node; });
            return found;
        }

        public void BeginUpdate()
        {
            _updateLock++;
        }

        /// <summary>Ends the update and rebuilds the nodes from the data source.</summary>
        public void EndUpdate()
        {
            // Here EndUpdate rebuilds every node, so nodes and Ids are new and the focus is
            // dropped, unlike DevExpress, where EndUpdate only repaints.
            if (_updateLock > 0) _updateLock--;
            RefreshDataSource();
        }

        /// <summary>
        /// Empty in this stub, so nodes keep their data order, unlike DevExpress, which sorts the
        /// nodes again at EndSort.
        /// </summary>
        public void BeginSort()
        {
        }

        public void EndSort()
        {
        }

        /// <summary>Builds all nodes anew from the data source (Ids are given in build order).</summary>
        public void RefreshDataSource()
        {
            if (_updateLock > 0) return;
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new Action(RefreshDataSource));
                return;
            }
            TreeListNode oldFocus = _focusedNode;
            _syncing = true;
            _focusedNode = null;
            _nextId = 0;
            Nodes.ClearItems();
            _view.BeginUpdate();
            _view.Nodes.Clear();
            _checkColumn = null;
            if (_dataSource != null)
            {
                _checkColumn = OptionsBehavior.Editable
                    ? VisibleColumns().FirstOrDefault(c => c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly && GetChildRecords(null).Cast<object>().Any(r => GetCellValue(r, c) is bool))
                    : null;
                _view.CheckBoxes = _checkColumn != null;
                AddNodes(Nodes, null);
            }
            _view.EndUpdate();
            _syncing = false;
            if (oldFocus != null)
            {
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(null));
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RefreshDataSource();
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshDataSource();
        }

        private void AddNodes(TreeListNodes target, TreeListNode parent)
        {
            foreach (object record in GetChildRecords(parent?.Record))
            {
                TreeListNode node = new TreeListNode(this, parent, record, _nextId++);
                target.AddItem(node);
                (parent == null ? _view.Nodes : parent.View.Nodes).Add(node.View);
                UpdateNodeView(node);
                AddNodes(node.Nodes, node);
            }
        }

        private IEnumerable GetChildRecords(object record)
        {
            IVirtualTreeListData virtualData = _dataSource as IVirtualTreeListData;
            if (virtualData != null)
            {
                VirtualTreeGetChildNodesInfo info = new VirtualTreeGetChildNodesInfo(record ?? _dataSource);
                virtualData.VirtualTreeGetChildNodes(info);
                if (info.Children != null) return info.Children;
            }
            if (record == null && _dataSource is IEnumerable list) return list;
            return new object[0];
        }

        internal object GetCellValue(object record, TreeListColumn column)
        {
            IVirtualTreeListData virtualData = _dataSource as IVirtualTreeListData;
            if (virtualData != null)
            {
                VirtualTreeGetCellValueInfo info = new VirtualTreeGetCellValueInfo(record, column);
                virtualData.VirtualTreeGetCellValue(info);
                if (info.CellData != null) return info.CellData;
            }
            PropertyDescriptor property = record == null || string.IsNullOrEmpty(column.FieldName) ? null : TypeDescriptor.GetProperties(record)[column.FieldName];
            return property?.GetValue(record);
        }

        internal void SetCellValue(TreeListNode node, TreeListColumn column, object value)
        {
            IVirtualTreeListData virtualData = _dataSource as IVirtualTreeListData;
            if (virtualData != null)
            {
                virtualData.VirtualTreeSetCellValue(new VirtualTreeSetCellValueInfo(node.Record, column, value));
            }
            else
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(node.Record)[column.FieldName];
                property?.SetValue(node.Record, value);
            }
            // A value may change others (e.g. a check state passed on to the children): show all again.
            Visit(Nodes, UpdateNodeView);
        }

        private IEnumerable<TreeListColumn> VisibleColumns()
        {
            return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);
        }

        internal void UpdateNodeView(TreeListNode node)
        {
            bool syncing = _syncing;
            _syncing = true;
            node.View.Text = string.Join("   ", VisibleColumns().Where(c => c != _checkColumn)
                .Select(c => Convert.ToString(GetCellValue(node.Record, c))).Where(t => !string.IsNullOrEmpty(t)));
            if (_checkColumn != null)
            {
                node.View.Checked = GetCellValue(node.Record, _checkColumn) as bool? == true;
            }
            GetSelectImageEventArgs e = new GetSelectImageEventArgs(node, -1);
            GetSelectImage?.Invoke(this, e);
            node.View.ImageIndex = node.View.SelectedImageIndex = e.NodeImageIndex;
            _syncing = syncing;
        }

        private void OnViewExpandChanged(TreeNode treeNode, bool expanded)
        {
            TreeListNode node = treeNode.Tag as TreeListNode;
            if (node == null || _syncing) return;
            node.SetExpandedState(expanded);
            UpdateNodeView(node);
        }

        private void View_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (_syncing || node == null || _checkColumn == null) return;
            node.SetValue(_checkColumn, e.Node.Checked);
        }

        /// <summary>A removed focused node passes the focus to the next node at its place, else to its parent.</summary>
        internal void OnNodeRemoved(TreeListNode node, int index)
        {
            bool focusRemoved = _focusedNode != null && _focusedNode.IsSelfOrDescendantOf(node);
            _syncing = true;
            node.View.Remove();
            if (!focusRemoved) _view.SelectedNode = _focusedNode?.View;
            _syncing = false;
            if (!focusRemoved) return;
            TreeListNodes siblings = node.ParentNode == null ? Nodes : node.ParentNode.Nodes;
            FocusedNode = siblings.Count > 0 ? siblings[Math.Min(index, siblings.Count - 1)] : node.ParentNode;
        }

        /// <summary>Runs the action on every node, parents before their children.</summary>
        private static void Visit(TreeListNodes nodes, Action<TreeListNode> action)
        {
            foreach (TreeListNode node in nodes.ToList())
            {
                action(node);
                Visit(node.Nodes, action);
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumn
    {
        private int _visibleIndex = -1;

        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public string Name { get; set; }
        /// <summary>
        /// Widths and ColumnEdit are stored but unused: a node shows its values joined in one line,
        /// not as DevExpress column cells with their editors.
        /// </summary>
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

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

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private bool _expanded;

        internal TreeListNode(TreeList treeList, TreeListNode parent, object record, int id)
        {
            TreeList = treeList;
            ParentNode = parent;
            Record = record;
            Id = id;
            Nodes = new TreeListNodes(treeList);
            View = new TreeNode { Tag = this };
        }

        internal object Record { get; }
        internal TreeNode View { get; }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public int Id { get; }
        public TreeListNodes Nodes { get; }

        public bool HasChildren
        {
            get { return Nodes.Count > 0; }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                _expanded = value;
                if (value) View.Expand(); else View.Collapse();
                TreeList.UpdateNodeView(this);
            }
        }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode child in Nodes) child.ExpandAll();
        }

        public object GetValue(object column)
        {
            return TreeList.GetCellValue(Record, AsColumn(column));
        }

        /// <summary>Writes a cell value back to the record (VirtualTreeSetCellValue for virtual data).</summary>
        public void SetValue(object column, object value)
        {
            TreeList.SetCellValue(this, AsColumn(column), value);
        }

        internal void SetExpandedState(bool expanded)
        {
            _expanded = expanded;
        }

        internal bool IsSelfOrDescendantOf(TreeListNode node)
        {
            for (TreeListNode n = this; n != null; n = n.ParentNode)
            {
                if (n == node) return true;
            }
            return false;
        }

        private TreeListColumn AsColumn(object column)
        {
            return column as TreeListColumn ?? TreeList.Columns[Convert.ToString(column)];
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> _nodes = new List<TreeListNode>();
        private readonly TreeList _treeList;

        internal TreeListNodes(TreeList treeList)
        {
            _treeList = treeList;
        }

        public int Count
        {
            get { return _nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return _nodes[index]; }
        }

        public int IndexOf(TreeListNode node)
        {
            return _nodes.IndexOf(node);
        }

        /// <summary>Takes the node (and its children) out of the tree, from whatever level it is on; the record stays in the data.</summary>
        public void Remove(TreeListNode node)
        {
            int index = _nodes.IndexOf(node);
            if (index < 0)
            {
                if (node?.ParentNode != null && node.ParentNode.Nodes != this && node.TreeList == _treeList) node.ParentNode.Nodes.Remove(node);
                return;
            }
            _nodes.RemoveAt(index);
            _treeList.OnNodeRemoved(node, index);
        }

        internal void AddItem(TreeListNode node)
        {
            _nodes.Add(node);
        }

        internal void ClearItems()
        {
            _nodes.Clear();
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>An action on the nodes of a tree list; the product only names this namespace.</summary>
    public abstract class TreeListOperation
    {
    }
}
