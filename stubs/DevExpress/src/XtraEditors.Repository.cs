// Stand-in for DevExpress WinForms repository items (editor settings shared by grid cells;
// outside code, not available here): only the members this product calls.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem
    {
        public bool ReadOnly { get; set; }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new int Add(RepositoryItem item)
        {
            base.Add(item);
            return Count - 1;
        }
    }
}
