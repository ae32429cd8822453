/*
 * Shows the log files of plugins as a tree of plugin folders with file children, and the selected
 * file's content in the right-hand panel. The tree data is gathered from
 * Application.Instance.LogfileProvider and GlobalLogfileProvider for each content type, and is
 * bound once on Load; RefreshList refills the same lists and tries to restore the focused row.
 * Focusing a file node reads its content on a BackgroundWorker into the memo, while folder nodes
 * and ServerProtocol files swap in a HistoryLogFilesUserControl instead. LogProgressChanged is
 * raised with true when a read starts and false when it ends, and the control's own handler
 * disables the toolbar in between. Delete and clear go through an ILogfileWriter created by the
 * node's provider.
 */
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.LogManager;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    public partial class UserControlLogfiles : XtraUserControl
    {
        /// <summary>
        /// Tree data source with one folder node per plugin. It is bound as DataSource in Load, and
        /// RefreshList clears and refills this same instance, so the binding keeps pointing at it.
        /// </summary>
        public TreeItemNodeLogfiles TreeItemLogfiles { get; set; }
        /// <summary>
        /// Flat list of every LogfileInfo added to the tree. SelectLogfile searches it, and the
        /// read worker uses it to turn a node's Path back into a LogfileInfo, so it must be
        /// refilled whenever the tree is rebuilt.
        /// </summary>
        public List<LogfileInfo> Logfiles { get; set; }

        /// <summary>
        /// Both collections start empty. The own progress handler is subscribed here, so it is
        /// always first in the invocation list; the other constructor chains to this one before
        /// adding an external handler.
        /// </summary>
        public UserControlLogfiles()
        {
            InitializeComponent();
            this.TreeItemLogfiles = new TreeItemNodeLogfiles();
            this.Logfiles = new List<LogfileInfo>();
            this.LogProgressChanged += UserControlLogfiles_LogProgressChanged;
        }

        /// <summary>
        /// One assignment drives all three buttons. Example: a read starts with StartProgress true,
        /// so Aktualisieren, Leeren and Löschen are disabled until the completion raises false.
        /// </summary>
        private void UserControlLogfiles_LogProgressChanged(object sender, LogfilesForm.LogProgressArgs e)
        {
            this.barButtonItemRefresh.Enabled = this.barButtonItemLoeschen.Enabled = this.barButtonItemClear.Enabled = !e.StartProgress;
        }

        #region "Event"

        /// <summary>
        /// Raised by ShowLogNode (true) and by the read completion (false). Its subscribers are
        /// also passed on to the history control, so progress reported there reaches the same
        /// handlers.
        /// </summary>
        public event EventHandler<LogfilesForm.LogProgressArgs> LogProgressChanged;

        #endregion

        /// <summary>
        /// Restricts the tree to a single plugin and content type, but only when initialPlugin is
        /// non-empty and initialType is not Unknown; otherwise the full tree is built. A null
        /// handler is simply not subscribed.
        /// </summary>
        public UserControlLogfiles(EventHandler<LogfilesForm.LogProgressArgs> progressChangedHandler, string initialPlugin = "", LogfileContentType initialType = LogfileContentType.Unknown) : this()
        {
            this._initialPlugin = initialPlugin;
            this._initialType = initialType;
            if (progressChangedHandler != null)
            {
                this.LogProgressChanged += progressChangedHandler;
            }
        }
        /// <summary>
        /// Filter used by Load and RefreshList. The defaults, an empty or null plugin and Unknown,
        /// mean that all plugins are loaded.
        /// </summary>
        string _initialPlugin;
        LogfileContentType _initialType;

        /// <summary>
        /// Created lazily for folder nodes and ServerProtocol files. It is reused through
        /// SetNewReader while it is the control shown in the right panel.
        /// </summary>
        HistoryLogFilesUserControl _historyLogFilesCtrl;
        /// <summary>
        /// Reused between reads while idle; ShowLogNode replaces it when it is still busy.
        /// </summary>
        BackgroundWorker _readWorker;

        /// <summary>
        /// Baut den Treenodes für einen bestimmten Pluginnamen & content type
        /// </summary>
        private void LoadLogFileTree(string plugin, LogfileContentType contentType)
        {
            // The folder node has an empty path, and the icon, delete, clear and display code all
            // rely on that to tell folders from files. Its provider stays null unless set further
            // down.
            TreeItemNodeLogfile node = new TreeItemNodeLogfile(plugin, "", "", "", contentType, null);
            // Files of the local provider are listed only when it has a directory configured for
            // this content type.
            if (Application.Instance.LogfileProvider.LogfileDirectories.ContainsKey(contentType))
            {
                List<LogfileInfo> logfiles;
                logfiles = Application.Instance.LogfileProvider.SelectLogfiles(plugin, contentType);
                foreach (LogfileInfo logfile in logfiles)
                {
                    // The dates are stored as display strings in the form dd.MM.yyyy HH:mm:ss.
                    // Each child remembers the local provider, so later reads, deletes and clears
                    // go back to it.
                    node.Children.Add(new TreeItemNodeLogfile(logfile.Name, logfile.FullName, logfile.CreateDate.ToString("dd.MM.yyyy HH:mm:ss"), logfile.ModificationDate.ToString("dd.MM.yyyy HH:mm:ss"), contentType, Application.Instance.LogfileProvider));
                }
                Logfiles.AddRange(logfiles);
            }
            if (Application.Instance.GlobalLogfileProvider.LogfileDirectories.ContainsKey(contentType))
            {
                // Global files are added when the local provider has no directory for this type,
                // or when the two directories differ after AppTools.NormalizePathUpper. If both
                // point to the same folder, the files would otherwise be listed twice.
                if (!Application.Instance.LogfileProvider.LogfileDirectories.ContainsKey(contentType) ||
                    //2017-05-12    TFS#1819 Logfile globaler Logfileprovider
                    AppTools.NormalizePathUpper(Application.Instance.GlobalLogfileProvider.LogfileDirectories[contentType]) != AppTools.NormalizePathUpper(Application.Instance.LogfileProvider.LogfileDirectories[contentType]))
                {
                    List<LogfileInfo> logfiles;
                    logfiles = Application.Instance.GlobalLogfileProvider.SelectLogfiles(plugin, contentType);
                    foreach (LogfileInfo logfile in logfiles)
                    {
                        node.Children.Add(new TreeItemNodeLogfile(logfile.Name, logfile.FullName, logfile.CreateDate.ToString("dd.MM.yyyy HH:mm:ss"), logfile.ModificationDate.ToString("dd.MM.yyyy HH:mm:ss"), contentType, Application.Instance.GlobalLogfileProvider));
                    }
                    Logfiles.AddRange(logfiles);
                }
            }

            // A plugin with no files for this type gets no folder node at all.
            if (node.Children.Count > 0)
            {
                ILogfileProvider firstProvider = node.Children[0].LogfileProvider;
                // The folder takes the children's provider only when all of them share one. With a
                // mix of local and global files it stays null, and the code that uses the folder's
                // provider then falls back to the local application provider.
                if (node.Children.All(x => x.LogfileProvider == firstProvider))
                {
                    node.LogfileProvider = firstProvider;
                }
                TreeItemLogfiles.Add(node);
            }
        }

        private void BuildTree(List<LogfileInfo> logFiles, ref TreeItemNodeLogfile treeItem)
        {

        }

        /// <summary>
        /// Baut den gesamten LogfileBaum inkl. plugin und Nodetyp
        /// </summary>
        private void LoadLogFileTree()
        {
            // Names seen so far, across all content types. A plugin name is loaded only for the
            // first type, in enum order, in which either provider reports it. Example: plugin P
            // found under types X and Y gets only an X folder. Both providers are still consulted
            // inside that one load.
            List<string> pluginNames = new List<string>();
            foreach (LogfileContentType typ in Enum.GetValues(typeof(LogfileContentType)))
            {
                // Unknown is not a real log type; it also serves as the "no filter" value of
                // _initialType.
                if (typ == LogfileContentType.Unknown)
                {
                    continue;
                }
                // Null or an empty list means this provider has no plugin folders for this type.
                List<string> pluginLogPath = Application.Instance.LogfileProvider.SelectPluginLogFolders(typ);
                if (pluginLogPath != null && pluginLogPath.Any())
                {
                    foreach (string plugin in pluginLogPath)
                    {
                        if (!pluginNames.Contains(plugin))
                        {
                            pluginNames.Add(plugin);
                            LoadLogFileTree(plugin, typ);
                        }
                    }
                }
                //2017-05-12    TFS#1819 Logfile globaler Logfileprovider
                List<string> pluginGlobalLogPath = Application.Instance.GlobalLogfileProvider.SelectPluginLogFolders(typ);
                // Only plugins not already seen, from the local provider or any earlier type, add
                // a node here.
                if (pluginGlobalLogPath != null && pluginGlobalLogPath.Any())
                {
                    foreach (string plugin in pluginGlobalLogPath)
                    {
                        if (!pluginNames.Contains(plugin))
                        {
                            pluginNames.Add(plugin);
                            LoadLogFileTree(plugin, typ);
                        }
                    }
                }
            }
        }

        // Abhängig vom Nodetyp bestimmtes icon setzen
        private void treeList1_GetSelectImage(object sender, DevExpress.XtraTreeList.GetSelectImageEventArgs e)
        {
            // Maps the view node to its bound record. Rows that are not TreeItemNodeLogfile keep
            // the default image.
            TreeItemNodeLogfile node = this.treeListLogfiles.GetDataRecordByNode(e.Node) as TreeItemNodeLogfile;
            if (node != null)
            {
                // Wenn Path leer ist dann Oberpunkt
                if (string.IsNullOrEmpty(node.Path))
                {
                    // A folder's icon follows its expansion state; the indexes refer to
                    // imageCollectionTreeList.
                    if (e.Node.Expanded)
                    {
                        e.NodeImageIndex = 4;//Ordner-offen.png
                    }
                    else
                    {
                        e.NodeImageIndex = 3;//Ordner-geschlossen.png
                    }
                }
                else
                {
                    e.NodeImageIndex = 5;//Vorgaenge.png
                }
            }
        }

        /// <summary>
        /// A linear search for the first match, returning null when none is found. If the same
        /// FullName was loaded from both providers, the local entry wins because it was added
        /// first.
        /// </summary>
        public LogfileInfo SelectLogfile(string fullName)
        {
            return Logfiles.Where(item => item.FullName == fullName).FirstOrDefault();
        }


        /// <summary>
        /// Reloads all data while keeping the tree's sorting and layout, then restores focus. If
        /// nothing is focused and the tree has no nodes, nothing is reloaded.
        /// </summary>
        public void RefreshList()
        {
            TreeListNode focusedNode = this.treeListLogfiles.FocusedNode;
            if (focusedNode == null && this.treeListLogfiles.Nodes.Count > 0)
            {
                focusedNode = this.treeListLogfiles.Nodes[0];
            }
            if (focusedNode != null)
            {
                this.treeListLogfiles.BeginSort();

                List<TreeListNode> expandedNodes = new List<TreeListNode>();
                foreach (TreeListNode node in this.treeListLogfiles.Nodes)
                {
                    if (node.Expanded)
                    {
                        expandedNodes.Add(node);
                    }
                }

                // BeginUpdate and EndUpdate wrap the clear and reload, so the bound tree redraws
                // once. Logfiles is cleared too, so SelectLogfile only sees files of the new tree.
                this.treeListLogfiles.BeginUpdate();
                TreeItemLogfiles.Clear();
                Logfiles.Clear();
                if (!string.IsNullOrWhiteSpace(this._initialPlugin) && _initialType != LogfileContentType.Unknown)
                {
                    LoadLogFileTree(_initialPlugin, _initialType);
                }
                else
                {
                    LoadLogFileTree();
                }

                this.treeListLogfiles.EndUpdate();

                this.treeListLogfiles.EndSort();

                // After the reload, every root and all its descendants are expanded.
                foreach (TreeListNode node in this.treeListLogfiles.Nodes)
                {
                    node.ExpandAll();
                }

                TreeListNode parentNode = null;
                TreeListNode refreshedNode = null;
                // focusedNode still refers to the node from before the reload. Its parent's Id is
                // looked up in the new tree, and the parent found there is expanded and focused
                // first.
                if (focusedNode.ParentNode != null)
                {
                    parentNode = this.treeListLogfiles.FindNodeByID(focusedNode.ParentNode.Id);
                    if (parentNode != null)
                    {
                        parentNode.ExpandAll();
                        this.treeListLogfiles.SetFocusedNode(parentNode);
                    }
                }

                // The match is by the tree's node Id, not by file path.
                refreshedNode = this.treeListLogfiles.FindNodeByID(focusedNode.Id);

                if (refreshedNode == null)
                {
                    // Fallback: take the same position under the new parent. Example: the old node
                    // was the third child, index 2, so parentNode.Nodes[2] is used.
                    int index = focusedNode.ParentNode != null ? focusedNode.ParentNode.Nodes.IndexOf(focusedNode) : -1;
                    if (index > -1 && parentNode != null)
                    {
                        refreshedNode = parentNode.Nodes[index];
                    }
                }

                if (refreshedNode != null)
                {
                    // Setting focus raises FocusedNodeChanged, which calls ShowLogNode and reloads
                    // the shown content.
                    this.treeListLogfiles.SetFocusedNode(refreshedNode);
                }
            }
        }

        /// <summary>
        /// Focusing the first root raises FocusedNodeChanged, so its history view is shown. The
        /// root is expanded only when it has children.
        /// </summary>
        public void OpenFirstFolder()
        {
            if (treeListLogfiles.Nodes.Count > 0)
            {
                this.treeListLogfiles.FocusedNode = this.treeListLogfiles.Nodes[0];
                if (this.treeListLogfiles.FocusedNode != null && this.treeListLogfiles.FocusedNode.HasChildren)
                {
                    this.treeListLogfiles.FocusedNode.Expanded = true;
                }
            }
        }

        public void SelectLatestLog(string plugin)
        {
        }

        /// <summary>
        /// Uses the same filter rule as RefreshList. The tree is filled before DataSource is set,
        /// so the control binds to a complete list.
        /// </summary>
        private void PluginUserControlLogfiles_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_initialPlugin) && _initialType != LogfileContentType.Unknown)
            {
                LoadLogFileTree(_initialPlugin, _initialType);
            }
            else
            {
                LoadLogFileTree();
            }

            this.treeListLogfiles.DataSource = this.TreeItemLogfiles;
        }

        private void barButtonItemLoeschen_ItemClick(object sender, ItemClickEventArgs e)
        {
            // After confirmation, only file nodes (non-empty Path) go further; a focused folder
            // node leaves the dialog without effect.
            if (StandardMessageBox.Show(this, "Wollen Sie das Protokoll wirklich löschen?", "Protokoll löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                TreeItemNodeLogfile node = this.treeListLogfiles.GetDataRecordByNode(this.treeListLogfiles.FocusedNode) as TreeItemNodeLogfile;
                if (node != null)
                {
                    if (!string.IsNullOrEmpty(node.Path))
                    {
                        ErrorInfo ex = null;
                        // Falls back to the local application provider when the node has none.
                        ILogfileProvider provider = node.LogfileProvider == null ? Application.Instance.LogfileProvider : node.LogfileProvider;
                        ILogfileWriter writer = provider.CreateNewLogfileWriter(node.Path, provider.GetTypeFromContentType(node.ContentType), ref ex, node.ContentType);
                        // Writer creation reports failure through the ref ErrorInfo rather than by
                        // throwing. Exception-type errors show a stop icon, the others a warning.
                        if (ex != null)
                        {
                            StandardMessageBox.Show(this, ex.Message, ex.Title, MessageBoxButtons.OK, ex.Type == ErrorInfo.ErrorType.Exception ? MessageBoxIcon.Stop : MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            // When the writer does not allow deletion, the user is offered to
                            // clear the file instead. On a successful delete, only the focused row
                            // is removed, without a full reload.
                            if (writer.AllowDelete)
                            {
                                //Dateien löschen
                                ex = writer.Delete();
                                if (ex == null)
                                {
                                    this.treeListLogfiles.Nodes.Remove(this.treeListLogfiles.FocusedNode);
                                }
                                else
                                {
                                    StandardMessageBox.Show(this, ex.Message, ex.Title, MessageBoxButtons.OK, ex.Type == ErrorInfo.ErrorType.Exception ? MessageBoxIcon.Stop : MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                }                                
                            }
                            else
                            {
                                if (StandardMessageBox.Show(this, "Diese Protokolldatei kann nicht gelöscht werden, möchten sie Sie stattdessen leeren?", "Nicht löschbar", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    ex = writer.Clear();
                                    if (ex != null)
                                    {
                                        StandardMessageBox.Show(this, ex.Message, ex.Title, MessageBoxButtons.OK, ex.Type == ErrorInfo.ErrorType.Exception ? MessageBoxIcon.Stop : MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    }
                                }
                            }
                        }
                    }
                }                
            }
        }

        private void treeListLogfiles_KeyUp(object sender, KeyEventArgs e)
        {
            // Only arrow navigation onto a file node reloads the content from here.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                TreeList tree = sender as TreeList;
                if (tree != null && tree.FocusedNode != null)
                {
                    TreeItemNodeLogfile node = this.treeListLogfiles.GetDataRecordByNode(tree.FocusedNode) as TreeItemNodeLogfile;
                    if (node != null && !string.IsNullOrEmpty(node.Path))
                    {
                        // FocusedNodeChanged has already shown this node on an arrow key, so this
                        // second call usually finds the read worker still busy.
                        this.ShowLogNode(tree.FocusedNode);
                    }
                }
            }
        }

        private void barButtonItemRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.RefreshList();
        }

        /// <summary>
        /// Raised for mouse, keyboard and code-driven focus changes, such as SetFocusedNode in
        /// RefreshList and OpenFirstFolder.
        /// </summary>
        private void treeListLogfiles_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null)
            {
                this.ShowLogNode(e.Node);
            }
        }

        private void ShowLogNode(TreeListNode node)
        {
            // Cleared first, so old content is not shown while a new read runs. For Unknown
            // content types it stays empty.
            this.memoEditContent.Text = string.Empty;
            if (node != null)
            {
                TreeItemNodeLogfile item = this.treeListLogfiles.GetDataRecordByNode(node) as TreeItemNodeLogfile;
                if (item != null)
                {
                    if (item.ContentType != LogfileContentType.Unknown)
                    {
                        // Readable files go to the memo through the worker. Folder nodes and
                        // ServerProtocol files go to the history control. Example: ServerProtocol
                        // file X under folder P creates the control with ("P", ServerProtocol,
                        // "X", provider); a folder P with no parent record uses ("P", type, "",
                        // provider).
                        if (!string.IsNullOrEmpty(item.Path) && item.ContentType != LogfileContentType.ServerProtocol)
                        {
                            this.barButtonItemLoeschen.Enabled = true;

                            //Anzeigen der Controls
                            if (this.LogProgressChanged != null)
                            {
                                // With true, the control's own handler disables the toolbar until
                                // the completion raises false.
                                this.LogProgressChanged.Invoke(this, new LogfilesForm.LogProgressArgs(true));
                            }

                            // The worker is reused. While it is still busy (the key-up after a focus
                            // change shows the node again) a new one reads, and the older read's
                            // completion is dropped.
                            if (this._readWorker == null || this._readWorker.IsBusy)
                            {
                                this._readWorker = new BackgroundWorker();
                                this._readWorker.DoWork += this._readWorker_DoWork;
                                this._readWorker.RunWorkerCompleted += this._readWorker_RunWorkerCompleted;
                            }
                            // The node is passed as the argument and becomes e.Argument in
                            // _readWorker_DoWork.
                            this._readWorker.RunWorkerAsync(item);

                            // The history control is swapped back for the memo when it is the
                            // control currently shown. Controls are compared by Name.
                            if (this.splitContainerControl1.Panel2.Controls.Count > 0 && !this.splitContainerControl1.Panel2.Controls[0].Name.Equals(this.memoEditContent.Name))
                            {
                                this.splitContainerControl1.Panel2.Controls.Clear();
                                this.splitContainerControl1.Panel2.Controls.Add(this.memoEditContent);
                            }
                        }
                        else
                        {
                            this.barButtonItemLoeschen.Enabled = false;

                            TreeItemNodeLogfile parent = this.treeListLogfiles.GetDataRecordByNode(node.ParentNode) as TreeItemNodeLogfile;
                            // A new history control is made when none exists yet or another
                            // control is shown; otherwise the current one is pointed at the new
                            // log.
                            if (this._historyLogFilesCtrl == null || (this.splitContainerControl1.Panel2.Controls.Count > 0 && !this.splitContainerControl1.Panel2.Controls[0].Name.Equals(this._historyLogFilesCtrl.Name)))
                            {
                                // The one the memo replaced is no longer shown.
                                this._historyLogFilesCtrl?.Dispose();
                                if (parent != null)
                                {
                                    this._historyLogFilesCtrl = new HistoryLogFilesUserControl(parent.Name, item.ContentType, item.Name, item.LogfileProvider);
                                }
                                else
                                {
                                    this._historyLogFilesCtrl = new HistoryLogFilesUserControl(item.Name, item.ContentType, "", item.LogfileProvider);
                                }
                                // Adding the event's delegate copies its current invocation list,
                                // including the own toolbar handler. Handlers subscribed later are
                                // not passed on.
                                this._historyLogFilesCtrl.LogProgressChanged += this.LogProgressChanged;
                                this._historyLogFilesCtrl.Dock = DockStyle.Fill;
                                // Clear only removes the memo from the panel; the memo remains in
                                // its field and is put back later.
                                this.splitContainerControl1.Panel2.Controls.Clear();
                                this.splitContainerControl1.Panel2.Controls.Add(this._historyLogFilesCtrl);
                            }
                            else
                            {
                                if (parent != null)
                                {
                                    this._historyLogFilesCtrl.SetNewReader(parent.Name, item.ContentType, item.Name, item.LogfileProvider);
                                }
                                else
                                {
                                    this._historyLogFilesCtrl.SetNewReader(item.Name, item.ContentType, "", item.LogfileProvider);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void _readWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completions of replaced workers are dropped, so only the newest read updates the
            // memo and raises the final false.
            if (sender != this._readWorker)
            {
                return;
            }

            // RunWorkerCompleted runs on the thread that started the worker, so the memo can be
            // set directly. Result stays null (an empty memo) when the argument was not a
            // TreeItemNodeLogfile.
            if (e.Error != null)
            {
                // An exception thrown in DoWork arrives here as e.Error and is shown to the user.
                StandardMessageBox.Show(this, "Das Protokoll konnte nicht gelesen werden: " + e.Error.Message, "Protokoll", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Convert.ToString(null) yields an empty string.
                this.memoEditContent.Text = Convert.ToString(e.Result);
            }
            
            // Raised after both success and error, so the toolbar is always re-enabled.
            if (this.LogProgressChanged != null)
            {
                this.LogProgressChanged.Invoke(this, new LogfilesForm.LogProgressArgs(false));
            }
        }

        /// <summary>
        /// Runs on a worker thread. It reads the Logfiles list through SelectLogfile and falls back
        /// to the local provider when the node has none.
        /// </summary>
        private void _readWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TreeItemNodeLogfile item = e.Argument as TreeItemNodeLogfile;
            if (item != null)
            {
                e.Result = item.LogfileProvider != null ? item.LogfileProvider.ReadLogfileContent(this.SelectLogfile(item.Path)) : Application.Instance.LogfileProvider.ReadLogfileContent(this.SelectLogfile(item.Path));
            }
        }

        private void memoEditContent_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A single file is cleared without confirmation. A folder asks for each child in turn.
        /// </summary>
        private void barButtonItemClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeItemNodeLogfile node = this.treeListLogfiles.GetDataRecordByNode(this.treeListLogfiles.FocusedNode) as TreeItemNodeLogfile;
            if (node != null)
            {
                if (!string.IsNullOrEmpty(node.Path))
                {
                    ErrorInfo ex = null;
                    ILogfileProvider provider = node.LogfileProvider == null ? Application.Instance.LogfileProvider : node.LogfileProvider;
                    ILogfileWriter writer = provider.CreateNewLogfileWriter(node.Path, provider.GetTypeFromContentType(node.ContentType), ref ex, node.ContentType);
                    // The memo is emptied whatever the result. A writer-creation error gets the
                    // clear's message appended; otherwise the clear's own error, if any, is shown.
                    ErrorInfo result = writer.Clear();
                    this.memoEditContent.Text = "";
                    if (ex != null)
                    {
                        ex.AddMsg(result?.Message);
                    }
                    else
                    {
                        ex = result;
                    }

                    if (ex != null)
                    {
                        StandardMessageBox.Show(this, ex.Message, ex.Title, MessageBoxButtons.OK, ex.Type == ErrorInfo.ErrorType.Exception ? MessageBoxIcon.Stop : MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    // Yes clears this file, No skips it, and Cancel stops the remaining ones.
                    // Example with three files: Yes then Cancel clears only the first and leaves
                    // the second and third untouched.
                    foreach (TreeItemNodeLogfile item in node.Children)
                    {
                        DialogResult result = StandardMessageBox.Show(this, string.Format("Soll das Protokoll \"{0}\" geleert werden?", item.Name), "Protokoll leeren", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        bool isCancelled = false;
                        ErrorInfo info = null;
                        switch (result)
                        {
                            case DialogResult.Yes:
                                ILogfileProvider provider = item.LogfileProvider == null ? Application.Instance.LogfileProvider : item.LogfileProvider; 
                                // Error handling works as in the single-file case: a creation
                                // error takes the clear's message, otherwise the clear's result is
                                // used.
                                ILogfileWriter writer = provider.CreateNewLogfileWriter(item.Path, Application.Instance.LogfileProvider.GetTypeFromContentType(item.ContentType), ref info, item.ContentType);
                                ErrorInfo clearResult = writer.Clear();
                                if (info != null)
                                {
                                    info.AddMsg(clearResult?.Message);
                                }
                                else
                                {
                                    info = clearResult;
                                }
                                
                                if (info != null)
                                {
                                    StandardMessageBox.Show(this, info.Message, info.Title, MessageBoxButtons.OK, info.Type == ErrorInfo.ErrorType.Exception ? MessageBoxIcon.Stop : MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                }
                                break;
                            case DialogResult.Cancel:
                                isCancelled = true;
                                break;
                            default:
                                break;
                        }
                        if (isCancelled)
                        {
                            return;
                        }
                    }
                }
            }
        }
    }
}
