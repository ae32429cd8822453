/*
 * A directory node in a virtual file-system tree. LoadData reads a folder's own data from disk.
 * GetChildren then matches the child list to the folder's current contents: it drops vanished
 * entries, refreshes existing ones and adds new folder and file nodes, and the load mode decides
 * how deep this goes. Sizes are summed up from the children. Every loop checks the static
 * CancelLoading flag, which is shared by all item lists, and a cancelled load is reported as a
 * false result.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using System.IO;
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
    public class TreeListNodeFileSystemDir : TreeListNodeFileSystemItem
    {
        /// <summary>
        /// Fills the fields without touching the disk. The implicit base constructor has already
        /// created a child list, so the Selected setter here recalculates the parent's state before
        /// the list is replaced.
        /// </summary>
        public TreeListNodeFileSystemDir(TreeListNodeFileSystemItem parent, bool exists, string name, string root, string relativePath, string type, bool mandatory, bool? selected, long size)
        {
            this.Parent = parent;
            this.Exists = exists;
            this.Name = name;
            this.Root = root;
            this.RelativePath = relativePath;
            this.Type = type;
            this.Mandatory = mandatory;
            this.Selected = selected;
            this.Size = size;
            this.Children = new TreeListNodeFileSystemItems();
        }

        /// <summary>
        /// The base constructor inherits the parent's selection and calls LoadData, so this node is
        /// loaded from disk, children included, before this empty body runs.
        /// </summary>
        public TreeListNodeFileSystemDir(TreeListNodeFileSystemItem parent,string root, string relativePath, ChildrenLoadMode mode) : base(parent, root, relativePath, mode)
        {
        }

        /// <summary>
        /// A blank root returns at once and leaves every field at its default.
        /// </summary>
        public override void LoadData(string root, string relativePath, ChildrenLoadMode newMode = ChildrenLoadMode.None)
        {
            if(string.IsNullOrWhiteSpace(root))
                return;
            //load data from root path - recursive build up if specified loadTree
            DirectoryInfo info;
            string path = !string.IsNullOrWhiteSpace(relativePath) ? FileRoutines.ExistingPath(Path.Combine(root, relativePath)) : root;
            if (Directory.Exists(path))
            {
                info = new DirectoryInfo(path);
                this.Exists = true;
                this.Name = info.Name;
                this.Root = root;
                // Trailing slashes and then trailing backslashes are removed, so "data\sub\" is
                // stored as "data\sub".
                this.RelativePath = relativePath.TrimEnd(new[] { '/' }).TrimEnd(new[] { '\\' });
                this.Type = "Dateiordner";
                // The lookup key is the lowercase relative path plus a backslash, the same form
                // used for the blacklist. A mandatory parent makes every folder loaded beneath it
                // mandatory.
                this.Mandatory = MigrationBO.Instance.IsMandatory(this.RelativePath.ToLower() + "\\") || (Parent != null && Parent.Mandatory);
                if (newMode != ChildrenLoadMode.None)
                    GetChildren(info, newMode);
                else
                    this.Size = 0;
            }
            else
            {
                // For a folder that is missing, Exists keeps its previous value, and the name is
                // taken from the text after the last separator of FullName. For root "D:\" with a
                // blank relative path, that separator is the final character, so Name becomes "".
                this.Root = root;
                this.RelativePath = relativePath.TrimEnd(new[] { '/' }).TrimEnd(new[] { '\\' });
                int index = this.FullName.LastIndexOfAny(new char[]{'/','\\'});
                this.Name = (index > -1 && index < this.FullName.Length - 1) ? this.FullName.Substring(index + 1, this.FullName.Length - index - 1) : "";
                this.Size = 0;
                this.Type = "";
            }
        }

        /// <summary>
        /// Size is reset first and is rebuilt only by GetChildren. If the folder has vanished,
        /// Exists becomes false and the result stays true. The result is false only when loading
        /// the children reports cancellation.
        /// </summary>
        public override bool RefreshData(ChildrenLoadMode loadMode)
        {
            bool loadResult = true;
            this.Size = 0;
            DirectoryInfo info = new DirectoryInfo(FileRoutines.ExistingPath(this.FullName));
            if (info.Exists)
            {
                this.Exists = true;
                if (loadMode != ChildrenLoadMode.None)
                {
                    loadResult = GetChildren(info, loadMode);
                }
                else
                    this.Size = 0;
            }
            else
                this.Exists = false;
            return loadResult;
        }


        /// <summary>
        /// Returns false if loading was cancelled before, during or after this call. Each child's
        /// mode is derived from the requested one: LoadImmediate gives LoadOne, LoadTree gives
        /// LoadTree, and LoadOne falls through the switch and gives None.
        /// </summary>
        public bool GetChildren(DirectoryInfo info, ChildrenLoadMode loadMode)
        {

            bool loadResult = true;
            if (!TreeListNodeFileSystemItems.CancelLoading)
            {
                if (loadMode != ChildrenLoadMode.None)
                {
                    ChildrenLoadMode childrenMode = ChildrenLoadMode.None;
                    switch (loadMode)
                    {
                        case ChildrenLoadMode.LoadImmediate: childrenMode = ChildrenLoadMode.LoadOne; break;
                        case ChildrenLoadMode.LoadTree: childrenMode = ChildrenLoadMode.LoadTree; break;
                    }
                    bool dirProcEquals = true, fileProcEquals = true;
                    // The next loop removes every child whose full name, compared in upper case,
                    // matches neither a subfolder nor a file. The index is stepped back after each
                    // removal, so the element that moved into that slot is still checked.
                    DirectoryInfo[] infoArray = info.GetDirectories();
                    FileInfo[] fileArray = info.GetFiles();

                    
                    //Folder: remove all non-existing items
                    for (int i = 0; i < _children.Count; i++)
                    {
                        //alle children durchgehen
                        if (!infoArray.Any(x => x.FullName.ToUpper().Equals(_children[i].FullName.ToUpper())))
                        {
                            //wenn keine Ordner mit passendem Child-Namen gefunden wurden
                            if (!fileArray.Any(x => x.FullName.ToUpper().Equals(_children[i].FullName.ToUpper())))//falls keine File mit dem Child-Namen gebunden wurden
                            {
                                //kein Child trifft zu
                                _children.RemoveAt(i);
                                //count--
                                i--;
                            }
                        }
                    }

                    //Ordner - und Dateiinfo durchgehen - wenn nicht vorhanden - children hinzufügen
                    foreach (DirectoryInfo dirInfo in infoArray)
                    {
                        //Load one - if touched items are expanded in tree view -> only load one

                        if (TreeListNodeFileSystemItems.CancelLoading || (loadMode == ChildrenLoadMode.LoadOne && _children.Any(x => x is TreeListNodeFileSystemDir)))
                        {
                            // The loop stops when loading is cancelled, or in LoadOne mode once
                            // any folder child exists. LoadOne therefore adds at most one folder,
                            // which is enough to show an expander.
                            if (TreeListNodeFileSystemItems.CancelLoading)
                                loadResult = false;

                            // The flag records that some folders were skipped, which later keeps
                            // ChildrenLoaded false.
                            dirProcEquals = false;
                            break;
                        }
                        
                        //find existing item
                        TreeListNodeFileSystemItem existingItem = _children.FirstOrDefault(x => x.FullName.ToUpper().Equals(dirInfo.FullName.ToUpper()));
                        // Assigning LoadMode can already trigger a refresh inside the setter when
                        // the mode changes and the children are not yet loaded. The explicit
                        // RefreshData call runs in every case.
                        if (existingItem != null)
                        {
                            //overwrite loadmode
                            existingItem.LoadMode = childrenMode;
                            existingItem.RefreshData(existingItem.LoadMode);

                            // An entry that has vanished is kept if it is selected, so the user's
                            // selection is not silently dropped.
                            if (!existingItem.Exists)
                            {
                                if(!existingItem.Selected.GetValueOrDefault())
                                    this._children.Remove(existingItem);
                            }
                        }
                        else
                        {
                            // The new node loads itself in its constructor with childrenMode, so
                            // in LoadTree mode this recursion builds the whole subtree here.
                            // GetRelativePath returns the path in lowercase.
                            TreeListNodeFileSystemDir itemToAdd = new TreeListNodeFileSystemDir(this, this.Root, GetRelativePath(Root, dirInfo.FullName), childrenMode);
                            this._children.Add(itemToAdd);
                        }
                    }

                    // Files are processed only in LoadImmediate or LoadTree mode, or when there
                    // are no children at all. For a LoadOne folder that holds only files, the
                    // first file is added, and the next pass stops at the check below.
                    if (!TreeListNodeFileSystemItems.CancelLoading && (_children.Count == 0 || loadMode == ChildrenLoadMode.LoadImmediate || loadMode == ChildrenLoadMode.LoadTree)){
                        foreach (FileInfo fileInfo in fileArray)
                        {

                            // && binds tighter than ||, so this reads as "cancelled, or LoadOne
                            // with at least one child".
                            if (TreeListNodeFileSystemItems.CancelLoading || loadMode == ChildrenLoadMode.LoadOne && _children.Count > 0)
                            {
                                if (TreeListNodeFileSystemItems.CancelLoading)
                                    loadResult = false;
                                fileProcEquals = false;
                                break;
                            }
                            
                            //find existing item
                            TreeListNodeFileSystemItem existingItem = _children.FirstOrDefault(x => x.FullName.ToUpper().Equals(fileInfo.FullName.ToUpper()));
                            if (existingItem != null)
                            {
                                //overwrite loadmode
                                existingItem.LoadMode = ChildrenLoadMode.None;
                                existingItem.RefreshData(existingItem.LoadMode);
                                if (!existingItem.Exists)
                                {
                                    if(!existingItem.Selected.GetValueOrDefault())
                                        this._children.Remove(existingItem);
                                }
                            }
                            else
                            {
                                string relativePath = GetRelativePath(Root, fileInfo.FullName);
                                // Only newly found files are checked against the blacklist, using
                                // the lowercase relative path plus a backslash. Folders and
                                // existing entries are not filtered here.
                                if (!MigrationBO.BlackList.Contains(relativePath.ToLower() + "\\"))
                                {
                                    TreeListNodeFileSystemFile itemToAdd = new TreeListNodeFileSystemFile(this, this.Root, relativePath);
                                    this._children.Add(itemToAdd);
                                }
                            }
                        }

                        // Sums the cached sizes of the children without reloading them, for
                        // example 10 and 2.5 giving 12.5. ChildrenLoaded becomes true only if
                        // neither loop broke off early.
                        this.Size = this.GetCompleteSize(false);
                        this.ChildrenLoaded = dirProcEquals && fileProcEquals;
                    }
                    else if(TreeListNodeFileSystemItems.CancelLoading){
                        loadResult = false;
                    }
                }
            }
            else
                loadResult = false;

            // Catches a cancellation set while nested child loads were running.
            if (TreeListNodeFileSystemItems.CancelLoading)
                loadResult = false;

            return loadResult;
        }

        /// <summary>
        /// Unlike GetCompleteSize(false), this recomputes the sizes down through the whole loaded
        /// subtree first.
        /// </summary>
        public override void ReloadSize()
        {
            this.Size = GetCompleteSize(true);
        }
        public double GetCompleteSize(bool reload)
        {
            double newSize = 0;
            foreach (TreeListNodeFileSystemItem child in this.Children)
            {
                if (reload)
                    child.ReloadSize();
                newSize += child.Size;
            }
            return newSize;
        }

        /// <summary>
        /// Returns the folder nodes already loaded, plus file nodes newly built from disk on every
        /// call. These file nodes are not added to Children, and the blacklist is not applied to
        /// them.
        /// </summary>
        public override List<TreeListNodeFileSystemItem> GetImmediateChildren()
        {
            List<TreeListNodeFileSystemItem> immediateChildren = new List<TreeListNodeFileSystemItem>();
            foreach (TreeListNodeFileSystemDir dir in this.Children.OfType<TreeListNodeFileSystemDir>())
                immediateChildren.Add(dir);
            DirectoryInfo info = new DirectoryInfo(FileRoutines.ExistingPath(this.FullName));
            foreach (var file in info.EnumerateFiles())
            {
                TreeListNodeFileSystemFile fileToAdd = new TreeListNodeFileSystemFile(this, this.Root, GetRelativePath(this.Root, file.FullName));
                immediateChildren.Add(fileToAdd);
            }      
            return immediateChildren;
        }

        /// <summary>
        /// Uses the three selection states. A null selection means mixed, so the selected sizes of
        /// the children are added up. True counts the whole folder size and false counts 0. For
        /// example, a mixed folder with a selected child of 4 and an unselected child of 6 yields
        /// 4.
        /// </summary>
        public override double GetSelectedSize()
        {
            double size = 0;
            if (!this.Selected.HasValue) //parent element or deselected parent
            {
                //get size from childs - sum all selected childs
                foreach (TreeListNodeFileSystemItem child in this.Children)
                    size += child.GetSelectedSize();
            }
            else if (this.Selected.GetValueOrDefault())//selected
                size = this.Size; //current size -> incl child size
            else//not selected -> size = 0
                size = 0;
            return size;
        }
        private IEnumerable<TreeListNodeFileSystemItem> GetSelected(TreeListNodeFileSystemItems items)
        {
            foreach (var item in items.Where(item => item.Selected ?? true))
            {
                return GetSelected(item.Children);
            }
            return null;
        }
    }
}
