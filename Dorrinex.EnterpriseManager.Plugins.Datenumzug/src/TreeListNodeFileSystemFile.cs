/*
 * Represents a file in the migration tree: it reads the file's size in kilobytes, its shell type
 * name and its mandatory state from disk, and it never has children. The path constructor hands
 * off to the base constructor, which calls LoadData. The other constructor fills in the fields
 * directly. RefreshData and ReloadSize reread the size later on. GetSelectedSize supplies this
 * file's share of a folder's selected total.
 */
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
    public class TreeListNodeFileSystemFile : TreeListNodeFileSystemItem
    {
        public bool Copied { get; set; }
        public TreeListNodeFileSystemFile(TreeListNodeFileSystemItem parent, string root, string relativePath) : base(parent, root, relativePath, ChildrenLoadMode.None)
        {
        }

        /// <summary>
        /// Builds a node from the given values without touching the disk; Children is an empty list
        /// from the parameterless base constructor.
        /// </summary>
        public TreeListNodeFileSystemFile(TreeListNodeFileSystemItem parent, bool exists, string name, string root, string relativePath, string type, bool mandatory, bool selected, long size)
        {
            this.Parent = parent;
            this.Exists = exists;
            this.Name = name;
            this.Root = root;
            this.RelativePath = relativePath;
            this.Type = type;
            this.Mandatory = mandatory;
            // Goes through the Selected setter, so the parent's state is recalculated when the
            // parent's children are marked loaded.
            this.Selected = selected;
            this.Size = size;
        }

        public override void LoadData(string root, string relativePath, ChildrenLoadMode newMode = ChildrenLoadMode.None)
        {
            // Set before the early return so a file always counts as loaded; a later LoadMode
            // change then only stores the mode and does not call RefreshData.
            ChildrenLoaded = true;
            // Without a relative path the node keeps Exists false and gets no name.
            if(string.IsNullOrWhiteSpace(root) || string.IsNullOrWhiteSpace(relativePath))
                return;
            // Size, type and mandatory state are set only when the file exists; otherwise the name
            // is taken from the path.
            string path = FileRoutines.ExistingPath(Path.Combine(root, relativePath));
            if (File.Exists(path))
            {
                FileInfo info = new FileInfo(path);
                this.Exists = true;
                this.Name = info.Name;
                this.Root = root;
                this.RelativePath = relativePath;

                // Size is kept in KB as a double; for example 2048 bytes gives 2.0.
                this.Size = info.Length / 1024d; // /1024 => kilobytes -> /1024/1024 => megabyte --- Mega

                //Type
                WinApi.SHFILEINFO shinfo = new WinApi.SHFILEINFO();
                WinApi.SHGFI uFlags;
                // USEFILEATTRIBUTES makes the shell derive the type name from the extension
                // without opening the file.
                uFlags = WinApi.SHGFI.SHGFI_TYPENAME | WinApi.SHGFI.SHGFI_USEFILEATTRIBUTES;
                WinApi.SHGetFileInfo(this.FullName,
                (uint)FileAttributes.Normal,
                ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                (uint)uFlags);
                this.Type = shinfo.szTypeName;
                // Unlike a folder, the lowercased relative path is checked without a trailing
                // backslash; a mandatory parent also makes the file mandatory.
                this.Mandatory = MigrationBO.Instance.IsMandatory(this.RelativePath.ToLower()) || (Parent != null && Parent.Mandatory);
                
                // A mandatory file is always selected, and the setter passes that state on to its
                // parents.
                if (this.Mandatory)
                    this.Selected = true;
            }
            else
            {
                this.Root = root;
                this.RelativePath = relativePath;
                int index = this.FullName.LastIndexOfAny(new char[] { '/', '\\' });
                this.Name = (index > -1 && index < this.FullName.Length - 1) ? this.FullName.Substring(index + 1, this.FullName.Length - index - 1) : "";
                this.Size = 0;
                this.Type = "";
            }
        }
        /// <summary>
        /// The mode is ignored and the result is always true, so a file never makes a folder's load
        /// count as failed; Mandatory and Selected stay unchanged.
        /// </summary>
        public override bool RefreshData(ChildrenLoadMode mode)
        {
            FileInfo info = new FileInfo(FileRoutines.ExistingPath(this.FullName));
            if (info.Exists)
            {
                this.Size = info.Length / 1024d;
                Exists = true;
                //Type
                WinApi.SHFILEINFO shinfo = new WinApi.SHFILEINFO();
                WinApi.SHGFI uFlags;
                uFlags = WinApi.SHGFI.SHGFI_TYPENAME | WinApi.SHGFI.SHGFI_USEFILEATTRIBUTES;
                WinApi.SHGetFileInfo(this.FullName,
                (uint)FileAttributes.Normal,
                ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                (uint)uFlags);
                this.Type = shinfo.szTypeName;
            }
            else
            {
                this.Size = 0;
                Exists = false;
                this.Type = "";
            }
            return true;
        }
        /// <summary>
        /// Rereads only when the file existed before; if it has vanished since, Size and Exists
        /// keep their old values.
        /// </summary>
        public override void ReloadSize()
        {
            if (Exists)
            {
                FileInfo info = new FileInfo(FileRoutines.ExistingPath(this.FullName));
                if (info.Exists)
                    this.Size = info.Length / 1024d;
            }
        }
        public override List<TreeListNodeFileSystemItem> GetImmediateChildren()
        {
            // A file has no children, so callers get null rather than an empty list.
            return null;
        }

        public override double GetSelectedSize()
        {
            // Null and false both count as zero.
            if (!(Selected == true))
                return 0;
            return this.Size;
        }
    }
}
