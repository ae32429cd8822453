/*
 * A binding list of tree nodes that also serves as the data source of a DevExpress virtual
 * TreeList. Cell reads and writes go through each node's column methods. Child nodes come from the
 * node's Children list, filtered to folders unless the static ShowFiles is set. The static
 * CancelLoading flag is read by every load in every list. Each list owns a BackgroundWorker whose
 * DoWork sets an item's load mode, and through the LoadMode setter this loads the item's children
 * on the worker thread.
 */
using DevExpress.XtraTreeList;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
    public class TreeListNodeFileSystemItems : BindingList<TreeListNodeFileSystemItem>, TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// Both flags are static, so they apply to every tree and every load in the process at
        /// once.
        /// </summary>
        public static bool ShowFiles { get; set; }
        public static bool CancelLoading { get; set; }
        /// <summary>
        /// One worker is created per list, and that includes the child list of each node.
        /// </summary>
        private BackgroundWorker _loadWorker;
        public BackgroundWorker LoadChildrenWorker { get { return _loadWorker; } }

        public TreeListNodeFileSystemItems() {
            _loadWorker = new BackgroundWorker();
            _loadWorker.WorkerSupportsCancellation = true;
            _loadWorker.WorkerReportsProgress = true;
            _loadWorker.DoWork += _loadWorker_DoWork;
            _loadWorker.RunWorkerCompleted += _loadWorker_RunWorkerCompleted;
        }

        private void _loadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Assigning LoadMode runs RefreshData on this thread, so the file system is read off the
        /// UI thread. When Cancel is set, reading Result in the completed handler throws, because
        /// the worker reports the run as cancelled.
        /// </summary>
        private void _loadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //runs asynchronous on thread - do not call methods which are not thread safe / like callback functions
            LoadChildrenWorkerArgs args = e.Argument as LoadChildrenWorkerArgs;
            if (args != null && args.ItemToLoad != null)
            {
                args.ItemToLoad.LoadMode = args.LoadMode;
                e.Result = new object[] {args.ItemToLoad, args.RefreshGridOnly};
                if (CancelLoading)
                    e.Cancel = true;
            }
        }
        #region List Methods

        /// <summary>
        /// Assigning the owner on each insert lets SetColumnData find the node's row. Removal does
        /// not clear it.
        /// </summary>
        protected override void InsertItem(int index, TreeListNodeFileSystemItem item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
        }



        #endregion
        #region VirtualTreeList Methods

        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            TreeListNodeFileSystemItem node = info.Node as TreeListNodeFileSystemItem;
            if (node != null)
            {
                info.CellData = node.GetColumnData(info.Column.FieldName);
            }
        }
        private void GetImmediateChildren(ref TreeListNodeFileSystemItem item)
        {
            if (!item.ChildrenLoaded && item.LoadMode != TreeListNodeFileSystemItem.ChildrenLoadMode.LoadImmediate)
            {
                item.LoadMode = TreeListNodeFileSystemItem.ChildrenLoadMode.LoadImmediate;
            }
        }
        /// <summary>
        /// Without ShowFiles, the grid receives a new list that holds only the folder nodes, not
        /// the Children list itself.
        /// </summary>
        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            TreeListNodeFileSystemItem node = info.Node as TreeListNodeFileSystemItem;
            if (node != null)
            {
                if (ShowFiles)
                {
                    info.Children = node.Children;
                    return;
                }
                info.Children = node.Children.Where(dir => dir is TreeListNodeFileSystemDir).ToList();
            }
        }

        /// <summary>
        /// The new cell value is passed to SetColumnData, which casts it to bool.
        /// </summary>
        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            TreeListNodeFileSystemItem node = info.Node as TreeListNodeFileSystemItem;
            if (node != null)
            {
                node.SetColumnData(info.NewCellData);
            }
        }

        #endregion

        /// <summary>
        /// A lazy depth-first, pre-order walk: each item is followed by its selected descendants,
        /// and an unselected item's whole subtree is skipped.
        /// </summary>
        public IEnumerable<TreeListNodeFileSystemItem> GetSelectedItems()
        {
            return GetSelected(this);
        }

        private IEnumerable<TreeListNodeFileSystemItem> GetSelected(TreeListNodeFileSystemItems items)
        {
            // A null Selection counts as selected here, so partially selected nodes are returned
            // too and descended into.
            foreach (var item in items.Where(item => item.Selected ?? true))
            {
                yield return item;
                foreach (var child in GetSelected(item.Children))
                    yield return child;
            }
        }

        /// <summary>
        /// The argument expected by DoWork. DoWork ignores any argument of another type, or one
        /// without an item.
        /// </summary>
        public class LoadChildrenWorkerArgs
        {
            public TreeListNodeFileSystemItem ItemToLoad { get; set; }
            public TreeListNodeFileSystemItem.ChildrenLoadMode LoadMode { get; set; }
            public bool RefreshGridOnly { get; set; }

            public LoadChildrenWorkerArgs(TreeListNodeFileSystemItem item, TreeListNodeFileSystemItem.ChildrenLoadMode mode, bool refreshGridOnly)
            {
                this.ItemToLoad = item;
                this.LoadMode = mode;
                this.RefreshGridOnly = refreshGridOnly;
            }
        }

    }
}
