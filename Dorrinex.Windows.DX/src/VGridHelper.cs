/*
 * Builds and fills the rows of a DevExpress vertical grid (VGridControl), choosing each row's
 * editor from an EditorType request. On construction it registers a fixed set of shared repository
 * items (text, date, date-time, read-only date, password) and keeps their indices, which
 * ErmittleEditor hands out, while combo and button editors are created per call and added to the
 * repository. The Add and Insert methods create a row, store a VGridRowHelper in its Tag, pass the
 * requested type through PruefeEditorTyp and then set caption, read-only flag, editor and value.
 * Rows are looked up by Name through FindRowByNameOperation, and ClearRowsOperation empties the
 * values of writable rows across the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace Dorrinex.Windows.DX
{
    /// <summary>
    /// Wraps the single grid given to the constructor; every row, editor and repository change made
    /// here goes to that grid.
    /// </summary>
    public class VGridHelper
    {

        #region Private Felder

        /// <summary>
        /// Set once in the constructor and never replaced, so one helper always serves the same
        /// grid.
        /// </summary>
        private readonly VGridControl _grid;

        /// <summary>
        /// Indices returned by RepositoryItems.Add in InitRepositoryItems. They stay valid only
        /// while the collection still holds those items, which is why ClearRepositoryItems
        /// re-registers the set right after clearing.
        /// </summary>
        private int _textEditRepositoryItemIndex;
        private int _dateEditRepositoryItemIndex;
        private int _dateTimeEditRepositoryItemIndex;
        private int _roDateEditRepositoryItemIndex;
        private int _passwordEditRepositoryItemIndex;

        /// <summary>
        /// Multiplier for the name cell's width in AddMultiEditorRow: a number cell gets width 10
        /// and a name cell this value times 10, so the default 4 gives 40 against 10.
        /// </summary>
        private int _NameZuNummerBreitenfaktor = 4;

        #endregion

        #region Private Konstanten

        /// <summary>
        /// Placeholder text that SetEmptyEntry draws in place of a combo item whose ToString() is
        /// empty.
        /// </summary>
        private const string _leererEintrag = "<kein Eintrag>";

        /// <summary>
        /// Background brush for a selected empty entry, built once in the constructor from the
        /// skin's highlight colour so it matches the grid's look.
        /// </summary>
        private readonly Brush _HotTrackBrush;

        #endregion

        #region Offentliche Enumerationen

        /// <summary>
        /// Requested editor kinds; PruefeEditorTyp may rewrite a request before ErmittleEditor
        /// picks the editor.
        /// </summary>
        public enum EditorType
        {
            Text,
            Date,
            ReadOnlyDate,
            Password,
            /// <summary>
            /// Dieser EditorType wird automatisch in TextWithButton geändert, wenn SelectList leer ist!
            /// </summary>
            Combo, 
            /// <summary>
            /// ErmittleEditor has no case for Category and falls back to the shared text editor;
            /// AddCategory builds its CategoryRow without using this value.
            /// </summary>
            Category,
            TextWithButton,
            DateTime
        }

        #endregion

        #region Offentliche Eigenschaften

        public VGridControl Grid
        {
            get { return _grid; }
        }

        /// <summary>
        /// Write-only; the value is read when AddMultiEditorRow sets a cell width, so it only
        /// affects cells added after it is set.
        /// </summary>
        public int NameZuNummerBreitenfaktor
        {
            set { _NameZuNummerBreitenfaktor = value; }
        }

        /// <summary>
        /// Hiermit kann ein Event-Handler vergeben werden, der nach dem Schließen eines ComboEdits gerufen wird
        /// </summary>
        public CloseUpEventHandler ComboEditorCloseUpHandler
        {
            // Read at the moment ErmittleEditor creates a combo editor and subscribed then, so
            // assigning a new handler later does not reach combos already built; while it is null
            // the subscription adds nothing.
            get;
            set;
        }

        #endregion

        #region Offentliche Methoden und Konstruktoren

        /// <summary>
        /// Private so no helper can exist without a grid; every other member relies on _grid being
        /// set.
        /// </summary>
        private VGridHelper()
        {
        }

        public VGridHelper(VGridControl grid)
        {
            _grid = grid;

            // The skin translates the system highlight colour into the colour the active look and
            // feel uses for selection.
            SkinElement skin = CommonSkins.GetSkin(grid.LookAndFeel.ActiveLookAndFeel);
            Color selectionColor = skin.TranslateColor(SystemColors.Highlight);
            _HotTrackBrush = new SolidBrush(selectionColor);
            
            // Must run after _grid is assigned, since the repository items are added to that grid.
            InitRepositoryItems();
        }

        /// <summary>
        /// Registers the five shared editors on the grid and records where each one sits;
        /// ErmittleEditor returns these same instances for every row of the matching type, so a
        /// settings change on one of them shows in all such rows.
        /// </summary>
        private void InitRepositoryItems()
        {
            _textEditRepositoryItemIndex = _grid.RepositoryItems.Add(new RepositoryItemTextEdit());

            // Editable date editor: null input is off, the classic non-Vista popup is used, and
            // the mask limits typed input to day, month and year.
            var dateEdit = new RepositoryItemDateEdit
            {
                AllowNullInput = DefaultBoolean.False,
                VistaDisplayMode = DefaultBoolean.False,
                VistaEditTime = DefaultBoolean.True
            };
            dateEdit.Mask.MaskType = MaskType.DateTime;
            dateEdit.Mask.EditMask = "dd.MM.yyyy";
            // Buttons[0] is the editor's default dropdown button; its tooltip names the keyboard
            // shortcuts for clearing the value.
            dateEdit.Buttons[0].ToolTip = "Wert löschen mit Strg+Entf oder Strg+0";
            _dateEditRepositoryItemIndex = _grid.RepositoryItems.Add(dateEdit);

            // Same set-up as the date editor, but mask and display format both carry hours,
            // minutes and seconds so the time is shown and can be typed.
            var dateTimeEdit = new RepositoryItemDateEdit
            {
                AllowNullInput = DefaultBoolean.False,
                VistaDisplayMode = DefaultBoolean.False,
                VistaEditTime = DefaultBoolean.True
            };
            dateTimeEdit.Mask.MaskType = MaskType.DateTime;
            dateTimeEdit.Mask.EditMask = "dd.MM.yyyy HH:mm:ss";
            dateTimeEdit.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            dateTimeEdit.Buttons[0].ToolTip = "Wert löschen mit Strg+Entf oder Strg+0";
            _dateTimeEditRepositoryItemIndex = _grid.RepositoryItems.Add(dateTimeEdit);

            // Display-only date editor: all buttons are removed so no popup can open, and the
            // value is formatted as a plain date.
            var roDateEdit = new RepositoryItemDateEdit
            {
                ReadOnly = true
            };
            roDateEdit.Buttons.Clear();
            roDateEdit.DisplayFormat.FormatType = FormatType.DateTime;
            roDateEdit.DisplayFormat.FormatString = "dd.MM.yyyy";
            _roDateEditRepositoryItemIndex = _grid.RepositoryItems.Add(roDateEdit);

            // Text editor that shows every typed character as an asterisk.
            var passwordEdit=new RepositoryItemTextEdit();
            passwordEdit.PasswordChar = '*';
            _passwordEditRepositoryItemIndex = _grid.RepositoryItems.Add(passwordEdit);
        }

        /// <summary>
        /// Clearing removes every registered item, including the per-row combo, button and
        /// checked-combo editors; the stored indices would then point at nothing, so the shared set
        /// is registered again at once.
        /// </summary>
        public void ClearRepositoryItems()
        {
            _grid.RepositoryItems.Clear();
            InitRepositoryItems();
        }

        /// <summary>
        /// Normalises the request, then returns the shared instance for Text, Date, DateTime,
        /// ReadOnlyDate, Password and any other unhandled type, or a new instance for
        /// TextWithButton and Combo that is also added to the grid's repository. Example: Combo
        /// with an empty list and readOnly false becomes TextWithButton and yields a fresh button
        /// editor without buttons.
        /// </summary>
        private RepositoryItem ErmittleEditor(EditorType type, bool readOnly, bool preventCustomEntries, IList<object> selectList)
        {
            PruefeEditorTyp(ref type, readOnly, selectList);

            RepositoryItem editor;
            switch (type)
            {
                case EditorType.Text:
                    editor = _grid.RepositoryItems[_textEditRepositoryItemIndex];
                    break;
                case EditorType.Date:
                    editor = _grid.RepositoryItems[_dateEditRepositoryItemIndex];
                    break;
                case EditorType.DateTime:
                    editor = _grid.RepositoryItems[_dateTimeEditRepositoryItemIndex];
                    break;
                case EditorType.ReadOnlyDate:
                    editor = _grid.RepositoryItems[_roDateEditRepositoryItemIndex];
                    break;
                case EditorType.Password:
                    editor = _grid.RepositoryItems[_passwordEditRepositoryItemIndex];
                    break;
                case EditorType.TextWithButton:
                    var buttonEditor = new RepositoryItemButtonEdit();
                    // A new button editor starts with a default button; clearing leaves a plain
                    // text box that callers can give their own buttons.
                    buttonEditor.Buttons.Clear();
                    editor = buttonEditor;
                    _grid.RepositoryItems.Add(editor);
                    break;
                case EditorType.Combo:
                    var cboEditor = new RepositoryItemComboBox();
                    // selectList is not null here, because PruefeEditorTyp has already turned a
                    // Combo with a null or empty list into TextWithButton.
                    foreach (object item in selectList)
                    {
                        cboEditor.Items.Add(item);
                    }
                    // With the text editor disabled the user can only pick one of the listed items
                    // and cannot type a free value.
                    if (preventCustomEntries)
                        cboEditor.TextEditStyle = TextEditStyles.DisableTextEditor;
                    cboEditor.CloseUp += ComboEditorCloseUpHandler;
                    // Hooks the drawing of items so an empty item shows the placeholder text
                    // instead of a blank line.
                    cboEditor.DrawItem += SetEmptyEntry;
                    cboEditor.PopupSizeable = true;
                    editor = cboEditor;
                    _grid.RepositoryItems.Add(editor);
                    break;
                default:
                    editor = _grid.RepositoryItems[_textEditRepositoryItemIndex];
                    break;
            }
            return editor;
        }

        private static void PruefeEditorTyp(ref EditorType type, bool readOnly, IList<object> selectList)
        {
            // A Combo with nothing to choose from, that is selectList null or Count 0, becomes
            // TextWithButton; any other type passes this step unchanged.
            if (type == EditorType.Combo)
            {
                if (selectList == null || selectList.Count == 0)
                    type = EditorType.TextWithButton;
            }
            // The read-only rule runs after the combo fallback. Read-only always ends up as
            // ReadOnlyDate for Date (and ReadOnlyDate), and as Text for every other type, including DateTime,
            // Password, TextWithButton and a Combo that had a list.
            if (readOnly)
            {
                switch (type)
                {
                    case EditorType.Date:
                    case EditorType.ReadOnlyDate:
                        type = EditorType.ReadOnlyDate;
                        break;
                    default:
                        type = EditorType.Text;
                        break;
                }
            }
        }

        /// <summary>
        /// Für zusammenfassende Zeilen
        /// </summary>
        private void SetRowProperties(string caption, bool readOnly, object value, bool preventCustomEntries, IList<object> selectList, EditorType type, RowProperties properties)
        {
            // Sets caption and read-only flag before choosing the editor, and passes the same
            // readOnly to ErmittleEditor so the editor type follows the flag given here.
            properties.Caption = caption;
            properties.ReadOnly = readOnly;
            properties.RowEdit = ErmittleEditor(type, readOnly, preventCustomEntries, selectList);
            // The value is written only when it is not null and its ToString() is not empty;
            // otherwise the row keeps its previous value, which for a new row means none.
            if (value != null && value.ToString() != string.Empty)
            {
                properties.Value = value;
            }
        }

        /// <summary>
        /// Für Einzelzeilen
        /// </summary>
        public void SetRowProperties(object value, bool preventCustomEntries, IList<object> selectList, EditorType type, RowProperties properties)
        {
            // Takes the read-only flag from the row's current properties instead of a parameter
            // and leaves caption and ReadOnly untouched; only the editor and, under the same
            // non-empty rule, the value change.
            properties.RowEdit = ErmittleEditor(type, properties.ReadOnly.Value, preventCustomEntries, selectList);
            if (value != null && value.ToString() != string.Empty)
            {
                properties.Value = value;
            }
        }

        /// <summary>
        /// Reuses a checked combo editor already on the row, emptying its items first, or else
        /// creates one, registers it with the grid and assigns it to the row, so repeated calls do
        /// not pile up editors for one row.
        /// </summary>
        public void SetCheckedComboBoxRowProperties(IList<string> selectList, IList<string> selectedValues, RowProperties properties)
        {
            RepositoryItemCheckedComboBoxEdit editor = null;
            if (properties.RowEdit is RepositoryItemCheckedComboBoxEdit)
            {
                editor = properties.RowEdit as RepositoryItemCheckedComboBoxEdit;
                editor.Items.Clear();
            }
            else
            {
                editor = new RepositoryItemCheckedComboBoxEdit();
                editor.ShowPopupCloseButton = false;
                editor.PopupSizeable = true;
                _grid.RepositoryItems.Add(editor);
                properties.RowEdit = editor;
            }
            foreach (string item in selectList)
            {
                // An item starts checked exactly when selectedValues contains it; entries of
                // selectedValues that are not in selectList add nothing.
                bool state = selectedValues.Contains(item);
                editor.Items.Add(item, state);
            }
            // The row value is taken from the checked items just added, so the cell shows the same
            // selection as the popup.
            properties.Value = editor.GetCheckedItems();
        }

        ///<summary>
        /// Sucht die Zeile mit dem Namen <paramref name="internalName"/>, holt sich die Properties für Spalte 1, ersetzt aber den RowEdit-Editor
        ///</summary>
        ///<param name="Nummer">True -> Spalte 1 ist die Nummernspalte (Key auf eine andere Tabelle mit drei Spalten), False -> Spalte 1 ist die Namensspalte (Key auf eine andere Tabelle mit zwei Spalten)</param>
        ///<returns>Gibt True zurück, wenn die Zeile *aktualisiert* wurde, False, wenn keine Zeile mit Namen gefunden wurde oder die Spalte <paramref name="Nummer"/> nicht existiert und somit nichts aktualisiert wurde!</returns>
        public bool SetMultiRowProperties(string internalName, object value, bool preventCustomEntries, IList<object> selectList, bool Nummer)
        {            
            // Returns true only when a row with that name exists, is a MultiEditorRow and its
            // helper returns properties for the requested cell; in every other case nothing
            // changes and false comes back.
            var updated = false;
            var find = new FindRowByNameOperation(internalName);
            _grid.RowsIterator.DoLocalOperation(find, _grid.Rows);
            if (find.Row != null && find.Row is MultiEditorRow)
            {
                var row = find.Row as MultiEditorRow;
                var properties = VGridRowHelper.GetRowHelper(row).GetProperties(row, Nummer);
                if (properties != null)
                {
                    updated = true;
                    // Always requests Combo, so an empty list gives a button editor and a
                    // read-only cell gives the shared text editor, as PruefeEditorTyp decides.
                    properties.RowEdit = ErmittleEditor(EditorType.Combo, properties.ReadOnly.Value, preventCustomEntries, selectList);
                }
            }            
            return updated;
        }

        /// <summary>
        /// Anpassen der Breite über HeaderHeight des VGridControls ist erforderlich, da bei Verwendung eines Fontstyles 'Regular'
        /// die Einstellung der Breite auf einzelne Zeilen ansonsten gruppweise vorgenommen wird.
        /// Mithin funktioniert bei 'Regular' nur die Einstellung am Control
        /// </summary>
        public static void ChangeSingleRecordviewWidth(VGridControl vGridControlSearch, int headerWidth)
        {
            // Example: headerWidth 150 on a control 600 wide gives 150 / 600 * 200 = 50, and the
            // cast to int truncates any fraction.
            var prozentigerWert = (headerWidth/(double) vGridControlSearch.Width)*200;
            // um den Mittelpunkt des Trenners in die Mitte der Höhe des Controls zu rücken, muß der Wert verdoppelt werden.
            // Es wird der Wert für ein Control mit halber Größe berechnet. Mithin wird beim doppelt großen Control Breite/Höhe der Trenner genau zur Mitte kommen
            vGridControlSearch.RowHeaderWidth = (int) prozentigerWert;
        }

        /// <summary>
        /// Runs ClearRowsOperation over all rows: rows stay in the grid, only the values of
        /// writable rows are set to null.
        /// </summary>
        public void ClearGridRows()
        {
            _grid.RowsIterator.DoOperation(new ClearRowsOperation());
        }

        /// <summary>
        /// Returns the first row whose Name equals internalName, or null when none matches.
        /// </summary>
        public BaseRow GetRow(string internalName)
        {
            var find = new FindRowByNameOperation(internalName);
            _grid.RowsIterator.DoLocalOperation(find, _grid.Rows);
            return find.Row;
        }

        public BaseRow AddTextRow(string caption)
        {
            // The caption doubles as the internal name, so GetRow(caption) finds this row later.
            return AddEditorRow(EditorType.Text, caption, false, null, caption, false, null, null);
        }

        public BaseRow AddTextRow(string caption, string value)
        {
            return AddEditorRow(EditorType.Text, caption, false, value, caption, false, null, null);
        }

        public BaseRow AddEditorRow(string caption, bool readOnly, object value, string internalName, bool preventCustomEntries,
                                    IList<object> selectList, BaseRow parentRow)
        {
            // These overloads always ask for Combo; an empty list or a read-only row is downgraded
            // by PruefeEditorTyp.
            return AddEditorRow(EditorType.Combo, caption, readOnly, value, internalName, preventCustomEntries, selectList, parentRow);
        }

        public BaseRow AddEditorRow(string caption, bool readOnly, object value, string internalName, bool preventCustomEntries,
                                    IList<object> selectList)
        {
            return AddEditorRow(EditorType.Combo, caption, readOnly, value, internalName, preventCustomEntries, selectList, null);
        }

        public MultiEditorRow AddMultiEditorRow(string caption, bool readOnly, object value, string internalName, bool preventCustomEntries, IList<object> selectList, bool Nummer)
        {
            return AddMultiEditorRow(caption, readOnly, value, internalName, preventCustomEntries, selectList, Nummer, null);
        }

        /// <summary>
        /// Uses the caption as the row name and always adds the category at the top level of the
        /// grid.
        /// </summary>
        public BaseRow AddCategory(string caption)
        {
            var category = new CategoryRow();
            category.Properties.Caption = caption;
            category.Name = caption;
            _grid.Rows.Add(category);
            return category;
        }

        public BaseRow AddDateRow(string caption, bool readOnly, object value)
        {
            // The caption is used as the row name, so GetRow finds a date row by its caption.
            var baseRow = new EditorRow { Name = caption };
            var helper = new VGridRowHelper(_grid, baseRow, EditorType.Date);
            helper.SetSingleCellMode();
            baseRow.Tag = helper;

            // A value that is not already a DateTime is parsed from its text with
            // DateTime.TryParse; if parsing fails the original value is passed on unchanged.
            if (!(value is DateTime) && value != null && value.ToString() != string.Empty)
            {
                DateTime dtValue;
                if (DateTime.TryParse(value.ToString(), out dtValue))
                {
                    value = dtValue;
                }
            }
            // With readOnly set, PruefeEditorTyp turns Date into ReadOnlyDate, so the row gets the
            // button-less display editor.
            SetRowProperties(caption, readOnly, value, false, null, EditorType.Date, baseRow.Properties);

            _grid.Rows.Add(baseRow);
            return baseRow;
        }

        public BaseRow AddDateTimeRow(string caption, bool readOnly, object value)
        {
            var baseRow = new EditorRow { Name = caption };
            var helper = new VGridRowHelper(_grid, baseRow, EditorType.DateTime);
            helper.SetSingleCellMode();
            baseRow.Tag = helper;

            if (!(value is DateTime) && value != null && value.ToString() != string.Empty)
            {
                DateTime dtValue;
                if (DateTime.TryParse(value.ToString(), out dtValue))
                {
                    value = dtValue;
                }
            }
            // A read-only DateTime row is turned into Text by PruefeEditorTyp and so is shown with
            // the shared text editor.
            SetRowProperties(caption, readOnly, value, false, null, EditorType.DateTime, baseRow.Properties);

            _grid.Rows.Add(baseRow);
            return baseRow;
        }

        /// <summary>
        /// Ist identisch zur nächsten Methode, nur daß der Parameter <paramref name="preventCustomEntries"/> nicht mehr verwendet wird (dafür kann ein <paramref name="repositoryItem"/> verwendet werden, einfach was anderes 
        /// für den Editor verwenden! Dieser Aufruf ist deprecated und sollte nicht mehr verwendet werden)!
        ///</summary>
        [Obsolete("AddEditorRow ohne Parameter preventCustomEntries verwenden (der Parameter wird nicht berücksichtigt)!")]
        public BaseRow AddEditorRow(RepositoryItem repositoryItem, string caption, bool readOnly, object value, string internalName, bool preventCustomEntries, BaseRow parentRow)
        {
            // Forwards to the overload without preventCustomEntries; that argument is dropped.
            return AddEditorRow(repositoryItem, caption, readOnly, value, internalName, parentRow);
        }

        public BaseRow AddEditorRow(RepositoryItem repositoryItem, string caption, bool readOnly, object value, string internalName, BaseRow parentRow)
        {
            // The given repository item is assigned as it is and is not added to the grid's
            // RepositoryItems here; the row helper is built with EditorType.Text whatever the item
            // is.
            var baseRow = new EditorRow { Name = internalName };

            var helper = new VGridRowHelper(_grid, baseRow, EditorType.Text);
            helper.SetSingleCellMode();
            baseRow.Tag = helper;

            baseRow.Properties.Caption = caption;
            baseRow.Properties.ReadOnly = readOnly;
            if (value != null && value.ToString() != string.Empty)
            {
                baseRow.Properties.Value = value;
            }
            baseRow.Properties.RowEdit = repositoryItem;

            if (parentRow == null)
            {
                _grid.Rows.Add(baseRow);
            }
            else
            {
                parentRow.ChildRows.Add(baseRow);
            }
            return baseRow;
        }

        public BaseRow AddEditorRow(EditorType type, string caption, bool readOnly, object value, string internalName,
                                    bool preventCustomEntries, IList<object> selectList, BaseRow parentRow)
        {
            // Normalising before the helper is built gives the helper the same type ErmittleEditor
            // will pick; a second pass in ErmittleEditor leaves an already normalised type
            // unchanged.
            PruefeEditorTyp(ref type, readOnly, selectList);

            var baseRow = new EditorRow { Name = internalName };

            var helper = new VGridRowHelper(_grid, baseRow, type);
            helper.SetSingleCellMode();
            baseRow.Tag = helper;

            SetRowProperties(caption, readOnly, value, preventCustomEntries, selectList, type, baseRow.Properties);

            if (parentRow == null)
            {
                _grid.Rows.Add(baseRow);
            }
            else
            {
                parentRow.ChildRows.Add(baseRow);
            }
            return baseRow;
        }

        /// <summary>
        /// Always builds a new checked combo editor for the row and registers it with the grid;
        /// selectList and selectedValues are read as in SetCheckedComboBoxRowProperties.
        /// </summary>
        public BaseRow AddCheckedComboBoxRow(string caption, bool readOnly, string internalName,
            IList<string> selectList, IList<string> selectedValues, BaseRow parentRow)
        {
            var baseRow = new EditorRow { Name = internalName };
            var helper = new VGridRowHelper(_grid, baseRow, EditorType.Combo);
            helper.SetSingleCellMode();
            baseRow.Tag = helper;

            baseRow.Properties.Caption = caption;
            baseRow.Properties.ReadOnly = readOnly;
            var editor = new RepositoryItemCheckedComboBoxEdit();
            foreach (string item in selectList)
            {
                bool state = selectedValues.Contains(item);
                editor.Items.Add(item, state);
            }
            editor.ShowPopupCloseButton = false;
            // The row value comes from the items checked in the loop above, so the cell opens with
            // that selection.
            baseRow.Properties.Value = editor.GetCheckedItems();
            editor.PopupSizeable = true;
            _grid.RepositoryItems.Add(editor);
            baseRow.Properties.RowEdit = editor;

            if (parentRow == null)
            {
                _grid.Rows.Add(baseRow);
            }
            else
            {
                parentRow.ChildRows.Add(baseRow);
            }
            return baseRow;
        }

        /// <summary>
        /// Several calls with the same internalName build one MultiEditorRow with one cell per
        /// call; a name that already belongs to a row of another kind ends in an
        /// ApplicationException.
        /// </summary>
        public MultiEditorRow AddMultiEditorRow(string caption, bool readOnly, object value, string internalName,
                bool preventCustomEntries,
                IList<object> selectList,
                bool Nummer,
                BaseRow parentRow)
        {
            var type = EditorType.Combo;
            // Normalised once here so the helper and ErmittleEditor work with the same type.
            PruefeEditorTyp(ref type, readOnly, selectList);

            MultiEditorRow mainRow = null;
            MultiEditorRowProperties properties = null;
            bool newMainRow = true;
            var find = new FindRowByNameOperation(internalName);
            _grid.RowsIterator.DoLocalOperation(find, _grid.Rows);
            if (find.Row == null)
            {
                mainRow = new MultiEditorRow();
                mainRow.Name = internalName;

                var helper = new VGridRowHelper(_grid, mainRow, type);
                // AddZelle returns the index of the new cell in PropertiesCollection, which
                // selects the properties filled below.
                int cellIndex = helper.AddZelle(Nummer, mainRow);
                properties = mainRow.PropertiesCollection[cellIndex];
                mainRow.Tag = helper;
            }
            else if (find.Row is MultiEditorRow)
            {
                mainRow = find.Row as MultiEditorRow;
                var helper = VGridRowHelper.GetRowHelper(mainRow);
                int cellIndex = helper.AddZelle(Nummer, mainRow);
                properties = mainRow.PropertiesCollection[cellIndex];
                newMainRow = false;
            }
            else
            {
                throw new ApplicationException(string.Format("Es existiert bereits eine einfache Grid-Zeile mit Namen '{0}'.", internalName));
            }

            // Example: with the default factor 4 a number cell gets width 10 and a name cell 40.
            properties.CellWidth = (Nummer ? 10 : _NameZuNummerBreitenfaktor * 10);
            SetRowProperties(caption, readOnly, value, preventCustomEntries, selectList, type, properties);

            // Only a newly built row is attached; an existing row already sits in the grid, and
            // parentRow is ignored for it.
            if (newMainRow)
            {
                mainRow.Name = internalName;
                if (parentRow == null)
                {
                    _grid.Rows.Add(mainRow);    
                }
                else
                {
                    parentRow.ChildRows.Add(mainRow);
                }
            }
            return mainRow;
        }

        ///<param name="pos">0-based</param>
        public BaseRow InsertTextRow(string caption, int pos)
        {
            // pos is the index in the top-level rows where the new row goes; caption is also the
            // internal name.
            return InsertEditorRow(EditorType.Text, caption, false, null, caption, false, null, null, pos);
        }

        public BaseRow InsertEditorRow(EditorType type, string caption, bool readOnly, object value, string internalName,
                                       bool preventCustomEntries, IList<object> selectList, BaseRow parentRow,
                                       int pos)
        {
            // Same steps as AddEditorRow, except that the row is inserted at pos instead of
            // appended.
            PruefeEditorTyp(ref type, readOnly, selectList);

            var baseRow = new EditorRow { Name = internalName };

            var helper = new VGridRowHelper(_grid, baseRow, type);
            helper.SetSingleCellMode();
            baseRow.Tag = helper;

            SetRowProperties(caption, readOnly, value, preventCustomEntries, selectList, type, baseRow.Properties);

            if (parentRow == null)
            {
                // pos counts within the collection the row goes into: the grid's top-level rows,
                // or the parent's child rows.
                _grid.Rows.Insert(baseRow, pos);
            }
            else
            {
                parentRow.ChildRows.Insert(baseRow, pos);
            }
            return baseRow;
        }

        public BaseRow InsertDateRow(string caption, bool readOnly, object value, int pos)
        {
            // Same conversion and set-up as AddDateRow, but the row is inserted at pos among the
            // top-level rows.
            var baseRow = new EditorRow { Name = caption };
            var helper = new VGridRowHelper(_grid, baseRow, EditorType.Date);
            helper.SetSingleCellMode();
            baseRow.Tag = helper;

            if (!(value is DateTime) && value != null && value.ToString() != string.Empty)
            {
                DateTime dtValue;
                if (DateTime.TryParse(value.ToString(), out dtValue))
                {
                    value = dtValue;
                }
            }
            SetRowProperties(caption, readOnly, value, false, null, EditorType.Date, baseRow.Properties);                        

            _grid.Rows.Insert(baseRow, pos);
            return baseRow;
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Draws only items whose text is empty; for all other items Handled stays false and the
        /// combo draws them itself.
        /// </summary>
        private void SetEmptyEntry(object sender, ListBoxDrawItemEventArgs e)
        {
            if (e.Item.ToString() == string.Empty)
            {
                Brush forecolor;
                // A selected empty item gets the highlight background and highlight text colour;
                // otherwise the normal control text colour is used on the default background.
                if (e.State == DrawItemState.Selected)
                {
                    forecolor = SystemBrushes.HighlightText;
                    e.Cache.FillRectangle(_HotTrackBrush, e.Bounds); //Highlight-Hintergrund
                }
                else
                    forecolor = SystemBrushes.ControlText;
                e.Cache.DrawString(_leererEintrag, e.Appearance.Font, forecolor, e.Bounds, e.Appearance.GetStringFormat());
                // Handled stops the combo from drawing the item again over the placeholder.
                e.Handled = true;
            }
        }

        #endregion
    }

    /// <summary>
    /// Row operation used by ClearGridRows; Execute is called for each row the iterator visits.
    /// </summary>
    public class ClearRowsOperation : RowOperation
    {
        public override void Execute(BaseRow row)
        {
            if (row is MultiEditorRow)
            {
                // Only cells that are not read-only are cleared; an unset ReadOnly counts as
                // writable.
                foreach (MultiEditorRowProperties prop in (row as MultiEditorRow).PropertiesCollection)
                {
                    if (!prop.ReadOnly.GetValueOrDefault())
                    {
                        prop.Value = null;
                    }
                }
            }
            else
            {
                // Category rows pass through this branch as well; AddCategory leaves their
                // ReadOnly unset.
                if (!row.Properties.ReadOnly.GetValueOrDefault())
                {
                    row.Properties.Value = null;
                }
            }
        }
    }

    /// <summary>
    /// Records the first visited row whose Name equals the given name, compared with string ==,
    /// which is ordinal and case-sensitive.
    /// </summary>
    public class FindRowByNameOperation : RowOperation
    {
        private readonly string _Name;
        private BaseRow _Row;

        public FindRowByNameOperation(string name)
        {
            _Name = name;
        }

        public override void Execute(BaseRow row)
        {
            // After a match CanContinueIteration returns false, so iteration stops and a later row
            // with the same name never replaces the first.
            if (row.Name == _Name)
            {
                _Row = row;
            }
        }
        public override bool CanContinueIteration(BaseRow row)
        {
            // Iteration continues while nothing has been found; a search that never matches visits
            // every row and leaves Row null.
            return Row == null;
        }

        public BaseRow Row { get { return _Row; } }
    }
}
