/*
 * The abstract base of every node in the file-system tree. It holds the path, size, type,
 * mandatory flag, a three-state selection and a child load mode. Setting Selected pushes the value
 * down to all loaded descendants and recalculates each ancestor to true, false or null, where null
 * means mixed. Changing LoadMode on a node whose children are not loaded calls RefreshData, which
 * loads them. GetColumnData and SetColumnData map the tree's columns to these properties and
 * notify the owning list.
 */
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.IO;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
    public abstract class TreeListNodeFileSystemItem
    {
        /// <summary>
        /// GetColumnData matches column names against these constants, and any other name reads the
        /// selection.
        /// </summary>
        public const string FieldNameName = "Name";
        public const string FieldNameSize = "Size";
        public const string FieldNameType = "Type";

        private ChildrenLoadMode _loadMode;
        /// <summary>
        /// Protected so that subclasses can edit the child list in place during a refresh.
        /// </summary>
        protected TreeListNodeFileSystemItems _children;

        /// <summary>
        /// Set by TreeListNodeFileSystemItems.InsertItem whenever the node is added to a list.
        /// </summary>
        public TreeListNodeFileSystemItems Owner { get; set; }
        public TreeListNodeFileSystemItem Parent { get; set; }
        /// <summary>
        /// A refresh runs only when the mode actually changes, the node exists and its children are
        /// not fully loaded. The new mode is stored only if that refresh returns true, so a
        /// cancelled load keeps the old mode and a later request tries again.
        /// </summary>
        public ChildrenLoadMode LoadMode
        {
            get { return _loadMode; }
            set
            {
                ChildrenLoadMode oldLoadMode = this.LoadMode;
                if (value != oldLoadMode && Exists && !ChildrenLoaded)
                {
                    //on load mode change - collapse prior and after to reload the child list and ensure current state = requested state
                    if (this.RefreshData(value))
                        _loadMode = value;
                }
                else
                    this._loadMode = value;
            }
        }
      
        public bool ChildrenLoaded { get; set; }
        public TreeListNodeFileSystemItems Children { get { return _children; } set { _children = value; } }
        public bool Mandatory { get; set; }
        protected bool? _selected = null;
        /// <summary>
        /// Null means mixed. Setting null updates the ancestors but leaves the children unchanged.
        /// </summary>
        public bool? Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                SetParentSelectedState(Parent);
                if(value != null)
                    SetChildSelectedState(this, value);
            }
        }
        public bool Exists { get; protected set; }
        public string Name { get; protected set; }
        public string Root { get; protected set; }
        public string RelativePath { get; protected set; }
        /// <summary>
        /// With Root "C:\data" and RelativePath "a\b", this gives "C:\data\a\b".
        /// </summary>
        public string FullName { get { return string.IsNullOrWhiteSpace(RelativePath) ? Root : Path.Combine(Root, RelativePath); } }
        public string Type { get; protected set; }
        // KBytes
        public double Size { get; protected set; }


        public abstract void LoadData(string root, string relativePath, ChildrenLoadMode newMode = ChildrenLoadMode.None);

        public abstract void ReloadSize();

        public abstract bool RefreshData(ChildrenLoadMode loadMode);

        public abstract List<TreeListNodeFileSystemItem> GetImmediateChildren();

        public abstract double GetSelectedSize();

        public TreeListNodeFileSystemItem()
        {
            this.Children = new TreeListNodeFileSystemItems();
            _loadMode = ChildrenLoadMode.None;
        }

        /// <summary>
        /// The selection is inherited as a plain bool, so a mixed (null) parent gives false.
        /// LoadData is virtual and is called here, so it runs before the subclass constructor body.
        /// </summary>
        public TreeListNodeFileSystemItem(TreeListNodeFileSystemItem parent, string root, string relativePath, TreeListNodeFileSystemItem.ChildrenLoadMode mode)
        {
            this.Children = new TreeListNodeFileSystemItems();
            _loadMode = mode; //do not circulate with setter
            this.Parent = parent;
            this._selected = parent != null ? parent.Selected.GetValueOrDefault() : false;
            LoadData(root, relativePath, mode);
        }
        /// <summary>
        /// With root "C:\Data" and full name "C:\Data\Sub\File.txt", this returns "sub\file.txt".
        /// </summary>
        public static string GetRelativePath(string root, string fullName)
        {
            // The result is lowercase, and every match of the root is removed, not only a leading
            // one. Both are compared with backslashes, the separator the blacklist and the other
            // paths use, also where the system gives slashes.
            return fullName.ToLower().Replace('/', '\\').Replace(root.ToLower().Replace('/', '\\'),"").TrimStart('/').TrimStart('\\');
        }

        /// <summary>
        /// Writes the field directly rather than through the setter, so the descendants do not each
        /// recalculate their parents. The recursion covers the whole loaded subtree.
        /// </summary>
        protected static void SetChildSelectedState(TreeListNodeFileSystemItem parent, bool? selected)
        {
            if (parent.Children != null)
            {
                foreach (TreeListNodeFileSystemItem item in parent.Children)
                {
                    item._selected = selected;
                    SetChildSelectedState(item, selected);
                }
            }
        }

        /// <summary>
        /// Only parents whose children are fully loaded are recalculated, and the upward walk stops
        /// at the first parent that is not. Any null child makes the parent null. The first child
        /// sets the expected value, and any child that differs from it also makes the parent null.
        /// For example, true, true, false gives null, and true, true gives true. An empty child
        /// list leaves the parent at true.
        /// </summary>
        protected void SetParentSelectedState(TreeListNodeFileSystemItem parent)
        {
            if (parent != null && parent.Children != null && parent.ChildrenLoaded)
            {
                bool first = true;
                bool? equality = true, current = true;
                foreach (TreeListNodeFileSystemItem item in parent.Children)
                {
                    //obtain valid state
                    if (item.Selected == null)
                    {
                        current = null;
                        break;
                    }

                    if (first)
                    {
                        //valid state
                        equality = current = item.Selected;
                        first = false;
                    }
                    else if(current == equality && item.Selected == !equality)
                    {
                        current = null;
                        break;
                    }
                }
                parent._selected = current;
                SetParentSelectedState(parent.Parent);
            }
        }

        private bool? GetSelectedState()
        {
            bool? state = false;
            if (this.Children != null)
            {
                foreach (TreeListNodeFileSystemItem item in this.Children)
                {
                    //request undefined -> no load mode in detail view
                    if (item is TreeListNodeFileSystemFile && item.Selected == null)
                        item.Selected = false;

                    if (state == false)
                        state = item.GetSelectedState();
                }
            }
            else
                state = this.Selected;
            return state;
        }
        /// <summary>
        /// Returns the boxed value. Any column other than Name, Size or Type is treated as the
        /// checkbox column.
        /// </summary>
        public object GetColumnData(string colName)
        {
            if (colName.Equals(FieldNameName))
                return Name;
            if (colName.Equals(FieldNameSize))
                return Size;
            if (colName.Equals(FieldNameType))
                return Type;
            return Selected;
        }
        /// <summary>
        /// The data must be a boxed bool: null makes the cast throw, so the mixed state cannot be
        /// set from the grid. The node also needs an Owner, and ResetItem raises a change event for
        /// this node's row.
        /// </summary>
        public void SetColumnData(object data)
        {
            this.Selected = (bool)data;
            this.Owner.ResetItem(this.Owner.IndexOf(this));
        }
        /// <summary>
        /// None loads no children. LoadImmediate loads the direct children, each in LoadOne mode.
        /// LoadOne adds a single child, which is enough for an expander. LoadTree loads the whole
        /// subtree.
        /// </summary>
        public enum ChildrenLoadMode
        {
            None = 0,
            LoadImmediate = 1,
            LoadOne = 2,
            LoadTree = 3
        }
    }
}
