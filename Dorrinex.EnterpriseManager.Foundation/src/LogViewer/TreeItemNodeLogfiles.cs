using DevExpress.XtraTreeList;
using System.ComponentModel;

namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    /// <summary>
    /// Datenquelle des Protokollbaums: die Kinder eines Knotens sind wieder eine solche Liste.
    /// </summary>
    public class TreeItemNodeLogfiles : BindingList<TreeItemNodeLogfile>, TreeList.IVirtualTreeListData
    {
        #region VirtualTreeList Methods

        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            TreeItemNodeLogfile node = info.Node as TreeItemNodeLogfile;
            // Ohne Knoten fragt der Baum nach der obersten Ebene: das ist diese Liste.
            info.Children = node != null ? node.Children : this;
        }

        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            TreeItemNodeLogfile node = info.Node as TreeItemNodeLogfile;
            if (node != null)
            {
                // die Spalten "Name" und "Date"
                if (info.Column.FieldName == "Name")
                {
                    info.CellData = node.Name;
                }
                else if (info.Column.FieldName == "Date")
                {
                    info.CellData = node.Date;
                }
            }
        }

        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            // Der Baum ist nicht editierbar.
        }

        #endregion
    }
}
