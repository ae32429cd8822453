using System;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using System.Drawing;
using DevExpress.XtraVerticalGrid.Events;

namespace Dorrinex.Windows.DX
{
    /// <summary>
    /// Keeps the cell layout of one grid row. Index -1 means the cell is absent. When both cells
    /// exist, the number cell is always at 0 and the name cell at 1.
    /// </summary>
    public class VGridRowHelper
    {
        //Klassenspezifische Variablen
        private VGridControl _ContainerGrid;
        private BaseRow _ContainerRow;
        /// <summary>
        /// -1 until AddNummerZelle runs. NummerVorhanden, GetNummer, SetNummer and IsReadOnly(true)
        /// all test for -1.
        /// </summary>
        private int _NummerCellIndex = -1;
        /// <summary>
        /// -1 until AddNameZelle or SetSingleCellMode runs. If AddNummerZelle runs later, it moves
        /// this index to 1.
        /// </summary>
        private int _NameCellIndex = -1;
        private object _internalHelper;
        private VGridHelper.EditorType _editorType;
        private string _internerNameNummer = string.Empty;
        private string _internerNameName = string.Empty;
        private string _beschreibung = string.Empty;

        /* =================================================================================================== */
        /* ========================================== öffentliche =========================================== */
        /* =================================================================================================== */
        #region Öffentliches

        /* =================================================================================================== */
        /* ============================================ Eigenschaften ======================================== */
        /* =================================================================================================== */
        #region Eigenschaften

        public VGridRowHelper(VGridControl grid, BaseRow row, VGridHelper.EditorType editorType = VGridHelper.EditorType.Text)
        {
            _ContainerGrid = grid;
            _ContainerRow = row;

            _editorType = editorType;
        }

        /// <summary>
        /// Referenz auf das Grid-Objekt
        /// </summary>
        public VGridControl ContainerGrid
        {
            get { return _ContainerGrid; }
        }

        /// <summary>
        /// Referenz auf das Grid-Zeilen-Objekt
        /// </summary>
        public BaseRow ContainerRow
        {
            get { return _ContainerRow; }
        }

        /// <summary>
        /// interner Name für das Nummer-Feld (Schlüssel, zB InvoicedItem)
        /// </summary>
        public string InternerNameNummer
        {
            get { return _internerNameNummer; }
            set { _internerNameNummer = value; }
        }

        /// <summary>
        /// interner Name für das Name-Feld (Suchkriterien, zB Article)
        /// </summary>
        public string InternerNameName
        {
            get { return _internerNameName; }
            set { _internerNameName = value; }
        }

        /// <summary>
        /// Beschreibung für die Zeile (zB <Artikelschlüssel> <Artikelbezeichnung>)
        /// </summary>
        public string Beschreibung
        {
            get { return _beschreibung; }
            set { _beschreibung = value; }
        }

        /// <summary>
        /// per Nummer beziehbar
        /// </summary>
        public bool NummerVorhanden
        {
            // True only after AddNummerZelle has run on this helper.
            get { return _NummerCellIndex != -1; }
        }

        /// <summary>
        /// per Name beziehbar
        /// </summary>
        public bool NameVorhanden
        {
            get { return _NameCellIndex != -1; }
        }

        /// <summary>
        /// für interne Informationen (zB Sales.Zallarex.Common.XtraArticleSearchVGridHelper, ...)
        /// </summary>
        public object InternalHelper
        {
            get { return _internalHelper; }
            set { _internalHelper = value; }
        }

        /// <summary>
        /// Zelle in der Nummer vorhanden ist und der der Fokus liegt, dann wird die Eigenschaft auf true stehen
        /// </summary>
        public bool CurrentCellIsNummer
        {
            get
            {
                // If the row has no number cell, this compares against -1. A focused cell index of
                // -1 would then also report true.
                return ContainerGrid.FocusedRecordCellIndex == _NummerCellIndex;
            }
        }

        /// <summary>
        /// Editor-Typ der Eingabe-Zelle
        /// </summary>
        public VGridHelper.EditorType RowEditorType
        {
            get
            {
                return _editorType;
            }
        }

        #endregion

        /* =================================================================================================== */
        /* ========================================== statische ============================================= */
        /* =================================================================================================== */
        #region statische Funktionen


        public static VGridRowHelper GetRowHelperFromControl(Object controlObject)
        {
            VGridRowHelper helper = null;
            Control control = controlObject as Control;
            if (control != null)
            {
                // Looks for the grid through the control's direct Parent. If the control sits
                // deeper in the hierarchy, the cast gives null and the null object is returned.
                helper = VGridRowHelper.GetRowHelperFromCurrentCell(control.Parent as VGridControlBase);
            }
            if (helper == null)
            {
                // Callers never get null. Rows with no helper get a null object that ignores
                // writes and reads empty strings.
                helper = new VGridRowHelperNullObject(new VGridControl(), new EditorRow());
            }
            return helper;
        }

        /// <summary>
        /// liefert die RowHelper-Instanz der aktuell selektierten Zeile im Grid
        /// wenn kein Tag gesetzt ist einen Standard-RowHelper erstellen und diesen als Rückgabewert
        /// </summary>
        /// <param name="grid">Grid-Objekt</param>
        /// <returns>RowHelper der aktuellen Zeile</returns>
        public static VGridRowHelper GetRowHelperFromCurrentCell(VGridControlBase grid)
        {
            // A null grid and a null FocusedRow both end in the null-object fallback below.
            VGridRowHelper helper = (grid == null) ? null : VGridRowHelper.GetRowHelper(grid.FocusedRow);

            //im Fehlerfall ein RowHelper erstellen
            if (helper == null)
            {
                helper = new VGridRowHelperNullObject(new VGridControl(), new EditorRow());
            }

            return helper;
        }

        /// <summary>
        /// Liefert den RowHelper der übergebenen Zeile
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static VGridRowHelper GetRowHelper(BaseRow row)
        {
            // The helper has to be stored in the row's Tag. Any other Tag content counts as
            // missing.
            VGridRowHelper retval = (row == null) ? null : row.Tag as VGridRowHelper;

            //im Fehlerfall ein RowHelper erstellen
            if (retval == null)
            {
                // The null object is built on its own new grid and row, so it can never change the
                // caller's grid.
                retval = new VGridRowHelperNullObject(new VGridControl(), new EditorRow());
            }

            return retval;
        }

        #endregion

        /* =================================================================================================== */
        /* ======================================== öffentliche Methoden ==================================== */
        /* =================================================================================================== */
        #region öffentliche Methoden

        /// <summary>
        /// trägt den übergebenen Wert in der Fokussierten Zelle ein (ungenerischer Zugriff das setzen im Grid, unabhängig ob Name oder Nummer drin ist)
        /// </summary>
        /// <param name="value">Wert der eingetragen werden soll</param>
        public virtual void SetCurrentCellValue(object value)
        {
            //Editing beenden (sonst sieht es optisch aus also würde nicht gespeichert, außerdem macht sich ein nochmaliges SetCellValue bemerkbar)
            ContainerGrid.CloseEditor();
            // The editor is closed and the record committed before writing. Otherwise the open
            // editor would still show the old value, and a later SetCellValue would act on it
            // again.
            ContainerGrid.UpdateFocusedRecord();

            //Wert übernehmen
            MultiEditorRow multiRow = ContainerRow as MultiEditorRow;
            if (multiRow != null)
            {
                // On a multi-editor row the focused cell index picks the target, so this writes to
                // whichever cell (name or number) has focus.
                ContainerGrid.SetCellValue(multiRow, ContainerGrid.FocusedRecord, ContainerGrid.FocusedRecordCellIndex, value);
            }
            else
            {
                ContainerGrid.SetCellValue(ContainerRow, ContainerGrid.FocusedRecord, value);
            }
        }

        /// <summary>
        /// Schlüssel in der Zeile setzen (ACHTUNG: nicht gleich im Grid einsetzen, durch den Parameter kann gesteuert werden ob das geschehen soll oder nicht)
        /// </summary>
        /// <param name="value">Wert der eingetragen werden soll</param>
        /// <param name="updateGrid">true, wenn die Gridzeile von der CellValueChanged-Prozedur abgemolkt werden soll</param>
        public virtual void SetNummer(object value, bool updateGrid)
        {
            // Only multi-editor rows that have a number cell are written. Otherwise the call does
            // nothing, with no error.
            if (ContainerRow is MultiEditorRow && _NummerCellIndex != -1)
            {
                // With updateGrid false, the open editor stays as it is and the value goes only
                // into the record cell.
                if (updateGrid)
                {
                    ContainerGrid.CloseEditor();
                    ContainerGrid.UpdateFocusedRecord();
                }

                ContainerGrid.SetCellValue(ContainerRow as MultiEditorRow, ContainerGrid.FocusedRecord, _NummerCellIndex, value);
            }
        }

        /// <summary>
        /// Name in der Zeile setzen (ACHTUNG: nicht gleich im Grid einsetzen, durch den Parameter kann gesteuert werden ob das geschehen soll oder nicht)
        /// </summary>
        /// <param name="value">Wert der eingetragen werden soll</param>
        /// <param name="updateGrid">true, wenn die Gridzeile von der CellValueChanged-Prozedur abgemolkt werden soll</param>
        public virtual void SetName(object value, bool updateGrid)
        {
            if (updateGrid)
            {
                ContainerGrid.CloseEditor();
                ContainerGrid.UpdateFocusedRecord();
            }

            // On a single-editor row the row's one value counts as the name, so the write happens
            // even without a name cell index.
            if (ContainerRow is MultiEditorRow)
            {
                if (_NameCellIndex != -1)
                {
                    ContainerGrid.SetCellValue(ContainerRow as MultiEditorRow, ContainerGrid.FocusedRecord, _NameCellIndex, value);
                }
            }
            else
            {
                ContainerGrid.SetCellValue(ContainerRow, ContainerGrid.FocusedRecord, value);
            }
        }

        /// <summary>
        /// liefert den Wert welcher in der aktuellen Zelle liegt (vereinigt den Zugriff auf Name und Nummer in einer Methode)
        /// </summary>
        /// <returns>Wert der aktuellen Zelle</returns>
        public virtual object GetCurrentCellValue()
        {
            object retval = null;

            //Wert liegen
            if (ContainerRow is MultiEditorRow)
            {
                retval = ContainerGrid.GetCellValue(ContainerRow as MultiEditorRow, ContainerGrid.FocusedRecord, ContainerGrid.FocusedRecordCellIndex);
            }
            else
            {
                retval = ContainerGrid.GetCellValue(ContainerRow, ContainerGrid.FocusedRecord);
            }

            return retval;
        }

        /// <summary>
        /// liefert den Nummern-Wert der Zeile
        /// </summary>
        /// <returns>Nummern-Wert</returns>
        public virtual object GetNummer()
        {
            object retval = null;

            //Wert liegen
            if (ContainerRow is MultiEditorRow && _NummerCellIndex != -1)
            {
                retval = ContainerGrid.GetCellValue(ContainerRow as MultiEditorRow, ContainerGrid.FocusedRecord, _NummerCellIndex);
            }

            return retval;
        }

        /// <summary>
        /// liefert den Namen-Wert der Zeile
        /// </summary>
        /// <returns>Namen-Wert</returns>
        public virtual object GetName()
        {
            object retval = null;

            //Wert liegen
            if (ContainerRow is MultiEditorRow)
            {
                if (_NameCellIndex != -1)
                {
                    retval = ContainerGrid.GetCellValue(ContainerRow as MultiEditorRow, ContainerGrid.FocusedRecord, _NameCellIndex);
                }
            }
            else
            {
                retval = ContainerGrid.GetCellValue(ContainerRow, ContainerGrid.FocusedRecord);
            }

            return retval;
        }

        /// <summary>
        /// auf einfach Zellen-Modus stellen (Name und Nummersammlung, alles teilen sich eine Zelle, Speicherung erfolgt hingegen erst wenn die Zelle gewechselt wird)
        /// </summary>
        public void SetSingleCellMode()
        {
            // Sets only the index. No cell is added to the row, and a number cell index set before
            // this is left unchanged.
            _NameCellIndex = 0;
        }

        /// <summary>
        /// wrapped die Methoden AddNummerZelle und AddNameZelle, kann also beide Zellen aufnehmen
        /// </summary>
        /// <param name="Nummer">Schalter für Nummer bzw. Name</param>
        /// <param name="row">Zeile zur Zellen-Erweiterung</param>
        /// <returns></returns>
        public virtual int AddZelle(bool Nummer, MultiEditorRow row)
        {
            int retval = -1;

            if (Nummer)
            {
                retval = AddNummerZelle(row);
            }
            else
            {
                retval = AddNameZelle(row);
            }

            return retval;
        }

        /// <summary>
        /// Nummern-Zelle in der Zeile aufnehmen
        /// </summary>
        /// <param name="row">Zeile zur Zellen-Erweiterung</param>
        /// <returns>Index der Nummern-Zelle</returns>
        public virtual int AddNummerZelle(MultiEditorRow row)
        {
            if (_NummerCellIndex == -1)
            {
                _NummerCellIndex = 0;

                // With no name cell yet, the new number cell is appended at position 0.
                if (_NameCellIndex == -1)
                {
                    row.PropertiesCollection.Add();
                }
                else
                {
                    // A name cell already sits at 0. The new number cell is inserted in front of
                    // it, which shifts the name cell to 1.
                    _NameCellIndex = 1;

                    // _NummerCellIndex is 0 here, so this inserts at the front of the row's cell
                    // list.
                    row.PropertiesCollection.Insert(_NummerCellIndex, new MultiEditorRowProperties());
                }
            }

            // Calling this a second time adds nothing and returns the same index.
            return _NummerCellIndex;
        }

        /// <summary>
        /// Name-Zelle in der Zeile aufnehmen
        /// </summary>
        /// <param name="row">Zeile zur Zellen-Erweiterung</param>
        /// <returns>Index der Name-Zelle</returns>
        public virtual int AddNameZelle(MultiEditorRow row)
        {
            //nur wenn nicht bereits Name einget. ist setzen
            if (_NameCellIndex == -1)
            {
                // Example: number cell already at 0, so the name cell is appended and gets index
                // 1. With no number cell the name cell takes 0.
                if (_NummerCellIndex != -1)
                {
                    _NameCellIndex = 1;
                }
                else
                {
                    _NameCellIndex = 0;
                }

                // Appends to the end. This assumes the row holds only the cells added through this
                // helper.
                row.PropertiesCollection.Add();
            }
            return _NameCellIndex;
        }

        /// <summary>
        /// Returns null when the requested cell was never added. The indexes must match the given
        /// row's PropertiesCollection.
        /// </summary>
        public virtual RowProperties GetProperties(MultiEditorRow row, bool Nummer)
        {
            RowProperties properties = null;
            if (Nummer && _NummerCellIndex != -1)
            {
                properties = row.PropertiesCollection[_NummerCellIndex];
            }
            else if (!Nummer && _NameCellIndex != -1)
            {
                properties = row.PropertiesCollection[_NameCellIndex];
            }

            return properties;
        }

        public virtual bool IsReadOnly(bool Nummer)
        {
            bool retval = false;
            RowProperties properties = null;
            MultiEditorRow multiEditorRow = ContainerRow as MultiEditorRow;
            if (multiEditorRow != null)
            {
                properties = GetProperties(multiEditorRow, Nummer);
            }
            else
            {
                properties = ContainerRow.Properties;
            }

            if (properties != null)
            {
                // Missing properties, and a ReadOnly flag that was never set, count as writable.
                retval = properties.ReadOnly.GetValueOrDefault();
            }

            return retval;
        }

        /// <summary>
        /// liefert ein Flag ob der Cellindex auf Nummer steht
        /// </summary>
        /// <param name="CellIndex">Cellindex</param>
        /// <returns></returns>
        public bool IsCellNummer(int CellIndex)
        {
            return _NummerCellIndex == CellIndex;
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Null-Objekt für VGridRowHelper
    /// </summary>
    public class VGridRowHelperNullObject : VGridRowHelper
    {
        /// <summary>
        /// Internal, so outside this assembly null objects come only from the GetRowHelper*
        /// factories.
        /// </summary>
        internal VGridRowHelperNullObject(VGridControl grid, BaseRow row)
            : base(grid, row)
        {
        }
        public override void SetCurrentCellValue(object value)
        {
            //do nothing
        }

        public override void SetNummer(object value, bool updateGrid)
        {
            //do nothing
        }

        public override void SetName(object value, bool updateGrid)
        {
            //do nothing
        }

        public override object GetCurrentCellValue()
        {
            // Returns an empty string, not null, so callers can convert the value without a null
            // check.
            return string.Empty;
        }

        public override object GetNummer()
        {
            return string.Empty;
        }

        public override object GetName()
        {
            return string.Empty;
        }

        public override int AddZelle(bool Nummer, MultiEditorRow row)
        {
            // Goes to the base AddNummerZelle/AddNameZelle, which are overridden below. So this
            // returns -1 for number and 0 for name, and the row is not changed.
            return base.AddZelle(Nummer, row);
        }

        public override int AddNummerZelle(MultiEditorRow row)
        {
            return -1;
        }

        public override int AddNameZelle(MultiEditorRow row)
        {
            return 0;
        }

        public override bool IsReadOnly(bool Nummer)
        {
            return false;
        }

    }

    public static class XtraTabControlHelper
    {
        /// <summary>
        /// change a xtraTabPage header color
        /// </summary>
        /// <param name="page"></param>
        /// <param name="color"></param>
        public static void SetTabPageHeaderColor(this DevExpress.XtraTab.XtraTabPage page, Color color)
        {
            // Transparent removes the header image. Any other colour gets a newly drawn swatch
            // image.
            page.Image = color == Color.Transparent ?
                                null :
                                GetImageForColor(color);
                                 }
        private static Image GetImageForColor(Color color)
        {
            // 32bpp ARGB keeps the area outside the square transparent, so only the swatch is
            // visible.
            var bmp = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (var gr = Graphics.FromImage(bmp))
            {
                // SourceCopy writes the colour's alpha as it is instead of blending it with what
                // is already there.
                gr.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                using (var brush = new SolidBrush(color))
                {
                    // Draws a 9x9 square from (4,4) to (12,12), which leaves the 16x16 image with
                    // a margin around it.
                    gr.FillRectangle(brush, 4, 4, 9, 9);
                    // The bitmap is not disposed here. Ownership passes to the caller, which
                    // assigns it to the tab page.
                    return bmp;
                }
            }
        }
    }
}
