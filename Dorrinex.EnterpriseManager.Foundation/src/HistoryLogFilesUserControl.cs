/*
 * Shows one log, read through an ILogfileReader, in a two-level grid: each section row has its log
 * entries as detail rows. The constructor and SetNewReader both go through SetReader, which builds
 * the reader from a given or application-wide provider, fills the filter combo and calls LoadLog
 * for the current view. LoadLog runs the reader's ChangeView on a single reused BackgroundWorker
 * and raises LogProgressChanged. The completion handler then rebinds the grid, expands every
 * section, enables or disables the filter and print items, and shows any ErrorInfo. Filter changes
 * and printing work directly on the same reader and its LogContent on the UI thread.
 */
namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Dorrinex.App.Setup.LogViewer;
    using Dorrinex.EnterpriseManager.Foundation.Framework;
    using Dorrinex.EnterpriseManager.Foundation.LogManager;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraReports.UI;
    using Microsoft.Win32;
    using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

    public class HistoryLogFilesUserControl : XtraUserControl
    {
        /// <summary>
        /// Replaced only by SetReader. The worker, the filter handler and printing all read it, and
        /// the grid binds to its LogContent after each view or filter change.
        /// </summary>
        private ILogfileReader _loadedReader;
        /// <summary>
        /// Holds the plugin name as passed in, before any .log file name is joined to it; only the
        /// print title uses it.
        /// </summary>
        private string _pluginName = "";
        /// <summary>
        /// Created on the first LoadLog and kept for every later reader.
        /// </summary>
        private BackgroundWorker _workerRead;
        /// <summary>
        /// 0 means no read is queued; 1 is the current view and 2 the history, as the two check
        /// items pass them. A second request during one read overwrites the first, so only the
        /// latest is run.
        /// </summary>
        private int _pendingView;
        /// <summary>
        /// The last period chosen in TimeSelectionForm; it is passed back to the form as the
        /// starting range the next time. It stays default(DateTime) until a period is first
        /// confirmed.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;

        private IContainer components;
        private BarManager barManager1;
        private Bar bar2;
        private BarCheckItem barCheckItemCurrent;
        private BarCheckItem barCheckItemHistory;
        private BarEditItem barEditItemTime;
        private RepositoryItemComboBox repositoryItemComboBoxTime;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private GridControl gridControlLogEntries;
        private GridView gridViewSections;
        private ImageCollection imageCollection1;
        private BindingSource logSectionBindingSource;
        private GridView gridViewEntries;
        private GridColumn colName;
        private GridColumn colTime;
        private GridColumn colText;
        private BarStaticItem barStaticItemPeriod;
        private BarButtonItem barButtonItemPrint;

        /// <summary>
        /// Raised with true just before a read starts and with false once a completed read is
        /// shown. A queued re-read in between raises neither, so one true is followed by one false.
        /// </summary>
        public event EventHandler<LogfilesForm.LogProgressArgs> LogProgressChanged;

        /// <summary>
        /// Create a new HistoryLogFiles control using the IPlugin and filter string.
        /// </summary>
        /// <param name="pluginName"></param>
        /// <param name="contentType"></param>
        /// <param name="fileName"></param>
        /// <param name="provider"></param>
        public HistoryLogFilesUserControl(string pluginName, LogfileContentType contentType, string fileName, ILogfileProvider provider)
        {
            // Must run first, since SetReader sets the bar items and the combo created here.
            this.InitializeComponent();
            this.SetReader(pluginName, contentType, fileName, provider);
        }

        private void SetReader(string pluginName, LogfileContentType contentType, string fileName, ILogfileProvider provider = null)
        {
            this._pluginName = pluginName;
            // The check ignores case, so "Import.LOG" counts but "Import.txt" does not.
            var hasFileExt = !string.IsNullOrEmpty(fileName) && fileName.ToLower().EndsWith(".log");

            // The type comes from the given provider, or from the application's provider when none
            // is given.
            var logType = provider != null
                ? provider.GetTypeFromContentType(contentType)
                : Application.Instance.LogfileProvider.GetTypeFromContentType(contentType);

            if (hasFileExt)
            {
                // For example, plugin "Sync" and file "run.log" give the reader name
                // "Sync\run.log". A file name without .log is ignored, and the reader gets the
                // bare plugin name.
                pluginName = System.IO.Path.Combine(pluginName, fileName);
            }

            ErrorInfo errorInfo = null;
            // A given provider is asked directly. Without one, GetReader tries the local provider
            // and then the global one.
            this._loadedReader = provider != null
                ? provider.CreateNewLogfileReader(pluginName, logType, out errorInfo, contentType)
                : this.GetReader(pluginName, logType, contentType, out errorInfo);

            if (errorInfo != null)
            {
                // Warnings and errors are both shown here; the message test below then decides
                // whether the log loads.
                StandardMessageBox.Show(this, errorInfo.Message, errorInfo.Title, MessageBoxButtons.OK, errorInfo.Type == ErrorInfo.ErrorType.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
            }

            // Loading depends on the message, not on errorInfo being null. An errorInfo with a
            // blank message still loads, and any real message disables the whole control instead
            // until a reader loads again.
            if (string.IsNullOrWhiteSpace(errorInfo?.Message))
            {
                this.Enabled = true;
                // Every new reader starts on the current view, whatever the previous reader
                // showed.
                this.barCheckItemCurrent.Checked = true;
                this.barCheckItemHistory.Checked = false;

                // The test uses the combined name, so a .log file or a Comment log has no
                // current/history choice. Printing then titles the report with the bare plugin
                // name.
                if (pluginName.ToLower().EndsWith(".log") || logType == LogfileType.Comment)
                {
                    this.barCheckItemHistory.Visibility =
                        this.barCheckItemCurrent.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    this.barCheckItemHistory.Visibility
                        = this.barCheckItemCurrent.Visibility = BarItemVisibility.Always;
                }

                this.repositoryItemComboBoxTime.Items.Clear();
                this.repositoryItemComboBoxTime.Items.AddRange(this._loadedReader.GetFilters());
                // View 1 is the current log.
                this.LoadLog(1);
            }
            else
            {
                // Nothing is loaded, and the previous reader's rows stay in the grid.
                this.Enabled = false;
            }
        }

        private ILogfileReader GetReader(string pluginName, LogfileType type, LogfileContentType contentType, out ErrorInfo errorInfo)
        {
            errorInfo = null;
            ErrorInfo globalErrorInfo;

            // When the local provider returns a reader, its localInfo is dropped and the global
            // provider is never asked.
            var reader = Application.Instance.LogfileProvider.CreateNewLogfileReader(pluginName, type, out var localInfo, contentType);

            if (reader == null)
            {
                // The fallback passes the same name, type and content type to the global provider.
                var globalReader = Application.Instance.GlobalLogfileProvider.CreateNewLogfileReader(pluginName, type, out globalErrorInfo, contentType);

                if (globalErrorInfo != null)
                {
                    StandardMessageBox.Show(this, globalErrorInfo.Message, globalErrorInfo.Title, MessageBoxButtons.OK,
                        globalErrorInfo.Type == ErrorInfo.ErrorType.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
                }

                // errorInfo is passed back when both the local and the global provider reported an
                // error, or when neither returned a reader. Otherwise the caller sees null and goes
                // on to load the log.
                if ((localInfo != null && globalErrorInfo != null) || globalReader == null)
                {
                    // When both providers reported an error, the global one is returned.
                    errorInfo = globalErrorInfo ?? localInfo;
                }

                return globalReader;
            }

            return reader;
        }

        /// <summary>
        /// Sets a new reader.
        /// </summary>
        /// <param name="pluginName">Name of the plugin.</param>
        /// <param name="contentType"></param>
        /// <param name="fileName">Logfilewriter or identifier of the logfile.</param>
        /// <param name="provider"></param>
        public void SetNewReader(string pluginName, LogfileContentType contentType, string fileName, ILogfileProvider provider)
        {
            // The existing worker is reused. If a read is still running, LoadLog queues view 1,
            // and the completion handler then reads it from the reader set here.
            this.SetReader(pluginName, contentType, fileName, provider);
        }

        /// <summary>
        /// Show current and history but also setting the buttons down and up states.
        /// </summary>
        private void barCheckItemCurrent_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The handler reads Checked as the state after the click. If the user clicks Current
            // while it is already down, it is unchecked; since History is also up, Current is
            // checked again and nothing reloads. This keeps exactly one of the two down.
            if (this.barCheckItemCurrent.Checked)
            {
                this.barCheckItemCurrent.Checked = true;
                this.barCheckItemHistory.Checked = false;
                this.LoadLog(1);
            }
            else
            {
                if (!barCheckItemHistory.Checked)
                {
                    this.barCheckItemCurrent.Checked = true;
                }
            }
        }

        /// <summary>
        /// Show the history and setting the buttons down and up states.
        /// </summary>
        private void barCheckItemHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This mirrors the Current handler: clicking History while it is down re-checks it,
            // and only a real switch loads view 2.
            if (this.barCheckItemHistory.Checked)
            {
                this.barCheckItemCurrent.Checked = false;
                this.barCheckItemHistory.Checked = true;
                this.LoadLog(2);
            }
            else
            {
                if (!barCheckItemCurrent.Checked)
                {
                    this.barCheckItemHistory.Checked = true;
                }
            }
        }

        #region log stuff

        /// <summary>
        /// Lade die Log`s mit dem entsprechenden filter in den Viewer.
        /// </summary>
        private void LoadLog(int view)
        {
            // The period caption is cleared on every view change, but _startDate and _endDate are
            // kept for the next period dialog.
            this.repositoryItemComboBoxTime.Items.Clear();
            this.repositoryItemComboBoxTime.Items.AddRange(this._loadedReader.GetFilters());
            this.barStaticItemPeriod.Caption = "";

            // One worker is created on the first load and reused, so the reader is never changed
            // by two threads at once.
            if (this._workerRead == null)
            {
                this._workerRead = new BackgroundWorker();
                this._workerRead.DoWork += this.backgroundWorkerRead_DoWork;
                this._workerRead.RunWorkerCompleted += this.backgroundWorkerRead_RunWorkerCompleted;
                this._workerRead.WorkerReportsProgress = true;
            }

            if (!this._workerRead.IsBusy)
            {
                // Raised only when a read really starts; a queued request raises nothing until its
                // read completes.
                if (this.LogProgressChanged != null)
                {
                    this.LogProgressChanged(this, new LogfilesForm.LogProgressArgs(true));
                }
                this._workerRead.RunWorkerAsync(view);
            }
            else
            {
                // A view asked for while the worker is still reading is read when it has finished.
                this._pendingView = view;
            }
        }

        /// <summary>
        /// Erstelle das Log in Background und zeige dies.
        /// </summary>
        private void backgroundWorkerRead_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //Arbeitsschritt
                var arg = Convert.ToInt32(e.Argument);

                // Runs on the worker thread. Exceptions become an ErrorInfo result here, so
                // e.Error stays null for reader failures and the completion handler still rebinds
                // the grid before showing the message.
                e.Result = this._loadedReader.ChangeView(arg);
            }
            catch (Exception ex)
            {
                e.Result = new ErrorInfo("Das Protokoll konnte nicht gelesen werden: " + ex.Message, "Protokoll", ErrorInfo.ErrorType.Exception);
            }
        }

        /// <summary>
        /// für Fortschritt
        /// </summary>
        private void backgroundWorkerRead_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Nach dem erstellen der log's Daten in
        /// </summary>
        private void backgroundWorkerRead_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A view asked for during the read replaces this result.
            if (this._pendingView != 0)
            {
                // The pending value is cleared before the restart. Any further request during the
                // new read queues again, and this read's result, including any ErrorInfo, is
                // dropped.
                var view = this._pendingView;
                this._pendingView = 0;
                this._workerRead.RunWorkerAsync(view);
                return;
            }

            if (e.Cancelled)
            {
                StandardMessageBox.Show("Abgebrochen", "", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else if (e.Error != null)
            {
                StandardMessageBox.Show("Fehler: " + e.Error.Message, "", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else
            {
                this.repositoryItemComboBoxTime.Items.Clear();
                // The filters are read again after ChangeView, so the combo matches the view now
                // loaded.
                this.repositoryItemComboBoxTime.Items.AddRange(this._loadedReader.GetFilters());

                // Expects GetFilters to return at least one item; the first filter is shown as the
                // selection.
                this.barEditItemTime.EditValue = this.repositoryItemComboBoxTime.Items[0];

                this.gridControlLogEntries.BeginUpdate();
                this.gridViewSections.BeginSort();

                // Setting null first makes the grid rebind even when LogContent returns the same
                // list as before. BeginUpdate and BeginSort hold off redrawing until both ends are
                // called.
                this.gridControlLogEntries.DataSource = null;
                this.gridControlLogEntries.DataSource = this._loadedReader.LogContent;
                this.gridControlLogEntries.RefreshDataSource();

                this.gridViewSections.EndSort();
                this.gridControlLogEntries.EndUpdate();

                this.gridViewSections.LayoutChanged();

                // Expands each visible section so its entries show without a click.
                for (var i = 0; i < this.gridViewSections.RowCount; i++)
                {
                    var handle = this.gridViewSections.GetVisibleRowHandle(i);
                    this.gridViewSections.ExpandMasterRow(handle);
                }

                // An empty log disables only the filter combo and the print button; Current and
                // History stay usable to switch views.
                if (this._loadedReader.LogContent.Count == 0)
                {
                    this.EnableControls(false);
                }
                else
                {
                    this.EnableControls(true);
                }
            }

            // Raised after cancel or error too, so listeners always get the false that ends the
            // true from LoadLog.
            if (this.LogProgressChanged != null)
            {
                this.LogProgressChanged(this, new LogfilesForm.LogProgressArgs(false));
            }

            // The ErrorInfo comes from ChangeView or from the catch in DoWork, and it is shown
            // after the rebound grid.
            if (e.Result is ErrorInfo logErrorInfo)
            {
                StandardMessageBox.Show(this, logErrorInfo.Message, logErrorInfo.Title, MessageBoxButtons.OK, logErrorInfo.Type == ErrorInfo.ErrorType.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Schalte Buttons und editers ein oder aus.
        /// </summary>
        private void EnableControls(bool enable, bool onlyButtonsForCurrentLog = true)
        {
            // With the default true, only the filter combo and print button change; passing false
            // toggles Current and History as well.
            if (!onlyButtonsForCurrentLog)
            {
                this.barCheckItemCurrent.Enabled = this.barCheckItemHistory.Enabled = enable;
            }

            this.barEditItemTime.Enabled = this.barButtonItemPrint.Enabled = enable;
        }

        /// <summary>
        /// Ereigniss wenn Filter geändert wurde.
        /// </summary>
        private void repositoryItemComboBoxTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is the in-place combo editor on the bar, not the repository item.
            var combo = sender as ComboBoxEdit;

            if (combo != null)
            {
                var startEndTime = "";

                // Any item whose text starts with "zeitraum", in any case, opens the period dialog
                // and starts from the last confirmed range.
                if (combo.SelectedItem.ToString().ToLower().StartsWith("zeitraum"))
                {
                    var selectForm = new TimeSelectionForm(_startDate, _endDate);

                    if (selectForm.ShowDialog() == DialogResult.OK)
                    {
                        // The reader gets start and end as one string, joined by ";", in the
                        // culture's default DateTime text.
                        startEndTime = $"{selectForm.Start.ToString()};{selectForm.End.ToString()}";
                        this._startDate = selectForm.Start;
                        this._endDate = selectForm.End;

                        this.barStaticItemPeriod.Caption = $"{_startDate} - {_endDate}";
                    }
                    else
                    {
                        // A cancelled dialog returns before ChangeFilter, so the grid and the
                        // caption keep their previous period.
                        return;
                    }
                }
                else
                {
                    // Any other filter passes an empty period and clears the caption.
                    this.barStaticItemPeriod.Caption = "";
                }

                this.gridControlLogEntries.BeginUpdate();
                this.gridViewSections.BeginSort();
                // Unlike ChangeView, this runs synchronously on the UI thread, not on _workerRead.
                ErrorInfo logErrorInfo = this._loadedReader.ChangeFilter(combo.SelectedItem.ToString(), startEndTime);

                this.gridControlLogEntries.DataSource = null;
                this.gridControlLogEntries.DataSource = this._loadedReader.LogContent;
                this.gridControlLogEntries.RefreshDataSource();

                this.gridViewSections.EndSort();
                this.gridControlLogEntries.EndUpdate();

                this.gridViewEntries.LayoutChanged();

                for (var i = 0; i < this.gridViewSections.RowCount; i++)
                {
                    var handle = this.gridViewSections.GetVisibleRowHandle(i);
                    this.gridViewSections.ExpandMasterRow(handle);
                }

                // The message is shown after the grid has been rebound with whatever the reader
                // produced.
                if (logErrorInfo != null)
                {
                    StandardMessageBox.Show(this, logErrorInfo.Message, logErrorInfo.Title, MessageBoxButtons.OK, logErrorInfo.Type == ErrorInfo.ErrorType.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Drucke aktuellen Tag aus.
        /// </summary>
        private void barButtonItemPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The report prints LogContent as currently filtered, not only the visible grid rows.
            var rep = new XtraReportLog();

            var logName = "";

            // When Current and History are visible, the title names the view, for example "Sync -
            // aktuell"; otherwise it is the plain plugin name.
            if (this.barCheckItemCurrent.Visibility == BarItemVisibility.Always)
            {
                if (this.barCheckItemCurrent.Checked)
                {
                    logName = $"{this._pluginName} - aktuell";
                }
                else
                {
                    logName = $"{this._pluginName} - Historie";
                }
            }
            else
            {
                logName = this._pluginName;
            }

            rep.SetLogName(logName);
            rep.DataSource = this._loadedReader.LogContent;
            rep.DataMember = "";

            var print = new ReportPrintTool(rep, false).PrintingSystem;

            // This reads the default value of the registered mail client key. A missing key gives
            // null and a missing value gives "", and both count as no mail client.
            var mailClient = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\Mail", "", "");

            if (mailClient == null || string.IsNullOrEmpty(mailClient.ToString()))
            {
                if (print.GetCommandVisibility(DevExpress.XtraPrinting.PrintingSystemCommand.SendEmailX) != DevExpress.XtraPrinting.CommandVisibility.None)
                {
#pragma warning disable CS0618 // Typ oder Element ist veraltet
                    print.SetCommandVisibility(DevExpress.XtraPrinting.PrintingSystemCommand.SendX,
                        DevExpress.XtraPrinting.CommandVisibility.None);
#pragma warning restore CS0618 // Typ oder Element ist veraltet
                }
            }

            // The preview is modal and holds the print system set up above.
            rep.ShowPreviewDialog();
        }
        #endregion

        #region grid

        /// <summary>
        /// Färbe Einträge.
        /// </summary>
        private void gridViewEntries_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // The auto-filter row is skipped, so text typed into the filter is never styled.
            if (e.RowHandle != GridControl.AutoFilterRowHandle)
            {
                if (e.CellValue != null)
                {
                    // The checks are case-sensitive and apply to every column. "FEHLER" is tested
                    // after "ERFOLGREICH", so a text that contains both ends up red.
                    if (e.CellValue.ToString().StartsWith("FO-DB: "))
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }

                    if (e.CellValue.ToString().Contains("ERFOLGREICH"))
                    {
                        e.Appearance.ForeColor = Color.Green;
                    }

                    if (e.CellValue.ToString().Contains("FEHLER"))
                    {
                        e.Appearance.ForeColor = Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Passe die Anzeige der Datumsformatierung.
        /// </summary>
        private void gridViewEntries_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            var view = sender as GridView;

            if (view != null)
            {
                // Only the Time column is rewritten; FieldName comparison avoids relying on the
                // column instance of a cloned detail view.
                if (e.Column.FieldName.Equals(this.colTime.FieldName))
                {
                    // Text that already ends in ")" carries the date suffix and is left alone, so
                    // the suffix is never added twice.
                    if (!string.IsNullOrEmpty(e.DisplayText) && !e.DisplayText.EndsWith(")"))
                    {
                        var row = view.DataController.GetListSourceRow(e.ListSourceRowIndex) as LogEntry;

                        if (row != null)
                        {
                            // SourceRow is the master LogSection object this detail view clone
                            // belongs to.
                            var masterSection = view.SourceRow as LogSection;

                            if (masterSection != null)
                            {
                                // Only entries whose date differs from their day section get a
                                // date suffix, e.g. "13:05:09 (dd.MM.yyyy)" with the date filled in.
                                if (row.GetDateTime().Date.CompareTo(masterSection.GetDateTime().Date) != 0)
                                {
                                    // Replacing "hh" with "HH" forces 24-hour time; for example,
                                    // "hh:mm:ss" becomes "HH:mm:ss (dd.MM.yyyy)".
                                    e.DisplayText =
                                        row.GetDateTime().ToString(this.colTime.DisplayFormat.FormatString.Replace("hh", "HH") + " (dd.MM.yyyy)");
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with gridViewSections as the main view showing Name, and gridViewEntries
        /// as the detail level under the "Entries" relation showing Time and Text. The toolbar
        /// images are indexed by ImageIndex into imageCollection1. MaxItemId 8 is one more than the
        /// highest bar item Id used here, 7.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var entriesLevelNode = new GridLevelNode();
            var printSuperToolTip = new SuperToolTip();
            var printToolTipItem = new ToolTipItem();
            var resources = new ComponentResourceManager(typeof(HistoryLogFilesUserControl));
            this.gridViewEntries = new GridView();
            this.colTime = new GridColumn();
            this.colText = new GridColumn();
            this.gridControlLogEntries = new GridControl();
            this.logSectionBindingSource = new BindingSource(this.components);
            this.gridViewSections = new GridView();
            this.colName = new GridColumn();
            this.barManager1 = new BarManager(this.components);
            this.bar2 = new Bar();
            this.barCheckItemCurrent = new BarCheckItem();
            this.barCheckItemHistory = new BarCheckItem();
            this.barEditItemTime = new BarEditItem();
            this.repositoryItemComboBoxTime = new RepositoryItemComboBox();
            this.barStaticItemPeriod = new BarStaticItem();
            this.barButtonItemPrint = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.imageCollection1 = new ImageCollection(this.components);
            ((ISupportInitialize)this.gridViewEntries).BeginInit();
            ((ISupportInitialize)this.gridControlLogEntries).BeginInit();
            ((ISupportInitialize)this.logSectionBindingSource).BeginInit();
            ((ISupportInitialize)this.gridViewSections).BeginInit();
            ((ISupportInitialize)this.barManager1).BeginInit();
            ((ISupportInitialize)this.repositoryItemComboBoxTime).BeginInit();
            ((ISupportInitialize)this.imageCollection1).BeginInit();
            this.SuspendLayout();
            // 
            // gridViewEntries
            // 
            this.gridViewEntries.Columns.AddRange(new GridColumn[] { this.colTime, this.colText });
            this.gridViewEntries.GridControl = this.gridControlLogEntries;
            this.gridViewEntries.Name = "gridViewEntries";
            this.gridViewEntries.OptionsBehavior.Editable = false;
            this.gridViewEntries.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewEntries.OptionsDetail.ShowDetailTabs = false;
            this.gridViewEntries.OptionsMenu.EnableColumnMenu = false;
            this.gridViewEntries.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewEntries.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewEntries.OptionsView.ShowAutoFilterRow = true;
            this.gridViewEntries.OptionsView.ShowGroupPanel = false;
            this.gridViewEntries.CustomDrawCell += this.gridViewEntries_CustomDrawCell;
            this.gridViewEntries.CustomColumnDisplayText += this.gridViewEntries_CustomColumnDisplayText;
            // 
            // colTime
            // 
            this.colTime.Caption = "Uhrzeit";
            this.colTime.DisplayFormat.FormatString = "HH:mm:ss";
            this.colTime.DisplayFormat.FormatType = FormatType.DateTime;
            this.colTime.FieldName = "Time";
            this.colTime.Name = "colTime";
            this.colTime.Visible = true;
            this.colTime.VisibleIndex = 0;
            this.colTime.Width = 181;
            // 
            // colText
            // 
            this.colText.Caption = "Meldung";
            this.colText.FieldName = "Text";
            this.colText.Name = "colText";
            this.colText.Visible = true;
            this.colText.VisibleIndex = 1;
            this.colText.Width = 992;
            // 
            // gridControlLogEntries
            // 
            this.gridControlLogEntries.DataSource = this.logSectionBindingSource;
            this.gridControlLogEntries.Dock = DockStyle.Fill;
            entriesLevelNode.LevelTemplate = this.gridViewEntries;
            entriesLevelNode.RelationName = "Entries";
            this.gridControlLogEntries.LevelTree.Nodes.AddRange(new GridLevelNode[] { entriesLevelNode });
            this.gridControlLogEntries.Location = new Point(0, 24);
            this.gridControlLogEntries.MainView = this.gridViewSections;
            this.gridControlLogEntries.MenuManager = this.barManager1;
            this.gridControlLogEntries.Name = "gridControlLogEntries";
            this.gridControlLogEntries.Size = new Size(639, 384);
            this.gridControlLogEntries.TabIndex = 5;
            this.gridControlLogEntries.ViewCollection.AddRange(new BaseView[] { this.gridViewSections, this.gridViewEntries });
            // 
            // logSectionBindingSource
            // 
            this.logSectionBindingSource.DataSource = typeof(LogSection);
            // 
            // gridViewSections
            // 
            this.gridViewSections.Columns.AddRange(new GridColumn[] { this.colName });
            this.gridViewSections.GridControl = this.gridControlLogEntries;
            this.gridViewSections.Name = "gridViewSections";
            this.gridViewSections.OptionsBehavior.Editable = false;
            this.gridViewSections.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSections.OptionsCustomization.AllowFilter = false;
            this.gridViewSections.OptionsCustomization.AllowGroup = false;
            this.gridViewSections.OptionsDetail.ShowDetailTabs = false;
            this.gridViewSections.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewSections.OptionsFilter.AllowFilterEditor = false;
            this.gridViewSections.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridViewSections.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewSections.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.gridViewSections.OptionsView.ShowGroupPanel = false;
            // 
            // colName
            // 
            this.colName.Caption = "Datum";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new Bar[] { this.bar2 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new BarItem[] { this.barCheckItemCurrent, this.barCheckItemHistory, this.barEditItemTime, this.barStaticItemPeriod, this.barButtonItemPrint });
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 8;
            this.barManager1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemComboBoxTime });
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.barCheckItemCurrent),
                new LinkPersistInfo(this.barCheckItemHistory),
                new LinkPersistInfo(this.barEditItemTime, true),
                new LinkPersistInfo(this.barStaticItemPeriod),
                new LinkPersistInfo(this.barButtonItemPrint, true)
            });
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barCheckItemCurrent
            // 
            this.barCheckItemCurrent.BindableChecked = true;
            this.barCheckItemCurrent.Caption = "Aktuell";
            this.barCheckItemCurrent.Checked = true;
            this.barCheckItemCurrent.Id = 0;
            this.barCheckItemCurrent.ImageOptions.ImageIndex = 2;
            this.barCheckItemCurrent.Name = "barCheckItemCurrent";
            this.barCheckItemCurrent.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.barCheckItemCurrent.ItemClick += this.barCheckItemCurrent_ItemClick;
            // 
            // barCheckItemHistory
            // 
            this.barCheckItemHistory.Caption = "Historie";
            this.barCheckItemHistory.Id = 1;
            this.barCheckItemHistory.ImageOptions.ImageIndex = 3;
            this.barCheckItemHistory.Name = "barCheckItemHistory";
            this.barCheckItemHistory.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.barCheckItemHistory.ItemClick += this.barCheckItemHistory_ItemClick;
            // 
            // barEditItemTime
            // 
            this.barEditItemTime.Caption = "Zeitraum";
            this.barEditItemTime.Edit = this.repositoryItemComboBoxTime;
            this.barEditItemTime.EditWidth = 114;
            this.barEditItemTime.Id = 2;
            this.barEditItemTime.Name = "barEditItemTime";
            this.barEditItemTime.PaintStyle = BarItemPaintStyle.Caption;
            // 
            // repositoryItemComboBoxTime
            // 
            this.repositoryItemComboBoxTime.AutoHeight = false;
            this.repositoryItemComboBoxTime.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemComboBoxTime.Name = "repositoryItemComboBoxTime";
            this.repositoryItemComboBoxTime.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.repositoryItemComboBoxTime.SelectedIndexChanged += this.repositoryItemComboBoxTime_SelectedIndexChanged;
            // 
            // barStaticItemPeriod
            // 
            this.barStaticItemPeriod.Id = 6;
            this.barStaticItemPeriod.Name = "barStaticItemPeriod";
            // 
            // barButtonItemPrint
            // 
            this.barButtonItemPrint.Caption = "Drucken";
            this.barButtonItemPrint.Id = 7;
            this.barButtonItemPrint.ImageOptions.ImageIndex = 4;
            this.barButtonItemPrint.Name = "barButtonItemPrint";
            this.barButtonItemPrint.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            printToolTipItem.Text = "Gewählten Zeitraum drucken";
            printSuperToolTip.Items.Add(printToolTipItem);
            this.barButtonItemPrint.SuperTip = printSuperToolTip;
            this.barButtonItemPrint.ItemClick += this.barButtonItemPrint_ItemClick;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new Size(639, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 408);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new Size(639, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new Size(0, 384);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(639, 24);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new Size(0, 384);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            this.imageCollection1.Images.SetKeyName(0, "ebeleg_aktion_nichtaktualisieren.png");
            this.imageCollection1.Images.SetKeyName(1, "Refresh.png");
            this.imageCollection1.Images.SetKeyName(2, "Protokoll.png");
            this.imageCollection1.Images.SetKeyName(3, "Protokoll-historie.png");
            this.imageCollection1.Images.SetKeyName(4, "Drucken.png");
            // 
            // HistoryLogFilesUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridControlLogEntries);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "HistoryLogFilesUserControl";
            this.Size = new Size(639, 408);
            ((ISupportInitialize)this.gridViewEntries).EndInit();
            ((ISupportInitialize)this.gridControlLogEntries).EndInit();
            ((ISupportInitialize)this.logSectionBindingSource).EndInit();
            ((ISupportInitialize)this.gridViewSections).EndInit();
            ((ISupportInitialize)this.barManager1).EndInit();
            ((ISupportInitialize)this.repositoryItemComboBoxTime).EndInit();
            ((ISupportInitialize)this.imageCollection1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
