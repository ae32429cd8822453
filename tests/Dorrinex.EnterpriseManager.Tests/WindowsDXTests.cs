/*
 * Tests VGridHelper and VGridRowHelper on a DevExpress VGridControl, plus PreviewControlLocalizer
 * and the SetTabPageHeaderColor extension. VGridHelper adds rows under a name. A multi-editor row
 * added again under a name it already has gains a second cell instead of a new row, and the cell
 * flagged as number is put first. Each row's Tag holds its VGridRowHelper, and a row without one
 * yields a VGridRowHelperNullObject that ignores writes and reads empty. The editor tests show
 * which RepositoryItem each EditorType gets, including fallbacks for an empty combo list and for
 * read-only rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting.Localization;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Dorrinex.Windows.DX;
using Xunit;

namespace Dorrinex.EnterpriseManager.Tests
{
    public class WindowsDXTests
    {
        /// <summary>
        /// Two combo items, reused by several tests and compared element by element.
        /// </summary>
        private static readonly IList<object> Liste = new List<object> { "a", "b" };

        [Fact]
        public void MultiEditorRow_SecondCellJoinsTheRow_NumberFirst_PlainRowNameThrows()
        {
            var helper = new VGridHelper(new VGridControl());
            // "art" is the row's name, and the last argument marks whether this cell is the number
            // cell.
            var row = helper.AddMultiEditorRow("Artikel", false, "Schraube", "art", false, Liste, false);
            var same = helper.AddMultiEditorRow("Nr.", false, "4711", "art", false, Liste, true);

            // The second call with the same name returns the existing row instead of adding one.
            Assert.Same(row, same);
            Assert.Equal(1, helper.Grid.Rows.Count);
            // The number cell is placed at index 0 though it was added second.
            Assert.Equal("Nr.", row.PropertiesCollection[0].Caption);
            Assert.Equal("Artikel", row.PropertiesCollection[1].Caption);
            var rowHelper = VGridRowHelper.GetRowHelper(row);
            // GetNummer reads the number cell and GetName the other cell.
            Assert.Equal("4711", rowHelper.GetNummer());
            Assert.Equal("Schraube", rowHelper.GetName());
            Assert.True(rowHelper.IsCellNummer(0));

            helper.AddTextRow("plain");
            // Adding a multi-editor cell under the name of a plain text row throws.
            Assert.Throws<ApplicationException>(() => helper.AddMultiEditorRow("x", false, null, "plain", false, Liste, false));
        }

        [Fact]
        public void EditorType_FallsBackForEmptyComboList_AndForReadOnly()
        {
            var helper = new VGridHelper(new VGridControl());
            // Each row is named after its type and read-only flag, e.g. "ComboFalse", so GetRow
            // can find it again; the function returns the row's editor.
            RepositoryItem EditorOf(VGridHelper.EditorType type, bool readOnly, IList<object> list) =>
                helper.AddEditorRow(type, "c", readOnly, null, type + "" + readOnly, false, list, null).Properties.RowEdit;

            // A combo with an empty list falls back to a button edit with no buttons, and the row
            // records TextWithButton as its editor type.
            var noList = EditorOf(VGridHelper.EditorType.Combo, false, new List<object>());
            Assert.IsType<RepositoryItemButtonEdit>(noList);
            Assert.Empty(((RepositoryItemButtonEdit)noList).Buttons);
            Assert.Equal(VGridHelper.EditorType.TextWithButton, ((VGridRowHelper)helper.GetRow("ComboFalse").Tag).RowEditorType);
            Assert.Equal(Liste, ((RepositoryItemComboBox)EditorOf(VGridHelper.EditorType.Combo, false, Liste)).Items);

            // A read-only date row keeps its date editor but is ReadOnly and has no buttons.
            var roDate = (RepositoryItemDateEdit)EditorOf(VGridHelper.EditorType.Date, true, null);
            Assert.True(roDate.ReadOnly);
            Assert.Empty(roDate.Buttons);
            var text = EditorOf(VGridHelper.EditorType.Text, false, null);
            Assert.IsType<RepositoryItemTextEdit>(text);
            // Read-only Combo, Password and DateTime rows get the very same RepositoryItemTextEdit
            // instance as a plain text row.
            Assert.Same(text, EditorOf(VGridHelper.EditorType.Combo, true, Liste));
            Assert.Same(text, EditorOf(VGridHelper.EditorType.Password, true, null));
            Assert.Same(text, EditorOf(VGridHelper.EditorType.DateTime, true, null));
        }

        [Fact]
        public void SetMultiRowProperties_FalseForUnknownName_PlainRow_OrMissingCell()
        {
            var helper = new VGridHelper(new VGridControl());
            var row = helper.AddMultiEditorRow("Artikel", false, "Schraube", "art", false, new List<object>(), false);
            helper.AddTextRow("plain");

            // False for an unknown name, for a plain row, and when the number cell is asked for on
            // a row that has only its name cell.
            Assert.False(helper.SetMultiRowProperties("fehlt", null, false, Liste, false));
            Assert.False(helper.SetMultiRowProperties("plain", null, false, Liste, false));
            Assert.False(helper.SetMultiRowProperties("art", null, false, Liste, true));

            // The combo items are replaced, and the cell's value stays "Schraube".
            Assert.True(helper.SetMultiRowProperties("art", "neu", false, Liste, false));
            Assert.Equal(Liste, ((RepositoryItemComboBox)row.PropertiesCollection[0].RowEdit).Items);
            Assert.Equal("Schraube", row.PropertiesCollection[0].Value);
        }

        [Fact]
        public void ClearGridRows_EmptiesEditableCells_KeepsReadOnlyOnes()
        {
            var helper = new VGridHelper(new VGridControl());
            var editable = helper.AddEditorRow(VGridHelper.EditorType.Text, "e", false, "a", "e", false, null, null);
            var readOnly = helper.AddEditorRow(VGridHelper.EditorType.Text, "r", true, "b", "r", false, null, null);
            var multi = helper.AddMultiEditorRow("Name", false, "n", "m", false, Liste, false);
            // Adds a read-only number cell "1" to the multi-editor row "m".
            helper.AddMultiEditorRow("Nr.", true, "1", "m", false, Liste, true);
            var category = helper.AddCategory("Kategorie");

            // Editable cells are set to null and read-only ones keep their values, even inside one
            // multi-editor row; the category row is passed over without error.
            helper.ClearGridRows();
            Assert.False(new VGridRowHelper(helper.Grid, category).IsReadOnly(false)); // ReadOnly never set

            Assert.Null(editable.Properties.Value);
            Assert.Equal("b", readOnly.Properties.Value);
            Assert.Equal("1", multi.PropertiesCollection[0].Value);
            Assert.Null(multi.PropertiesCollection[1].Value);
        }

        [Fact]
        public void RowWithoutHelper_GivesNullObject_ThatIgnoresWritesAndReadsEmpty()
        {
            var grid = new VGridControl();
            // A Tag that is a plain string, not a helper, is what makes GetRowHelper fall back to
            // the null object.
            var row = new EditorRow { Tag = "kein Helper" };
            row.Properties.Value = "x";
            grid.Rows.Add(row);

            var helper = VGridRowHelper.GetRowHelper(row);
            Assert.IsType<VGridRowHelperNullObject>(helper);
            // SetName is ignored: the name reads as empty, and the row's own value stays "x".
            helper.SetName("y", true);
            Assert.Equal("", helper.GetName());
            Assert.Equal("x", row.Properties.Value);
            Assert.False(helper.IsReadOnly(false));
            // A null current cell and an unrelated control also give the null object.
            Assert.IsType<VGridRowHelperNullObject>(VGridRowHelper.GetRowHelperFromCurrentCell(null));
            Assert.IsType<VGridRowHelperNullObject>(VGridRowHelper.GetRowHelperFromControl(new TextBox()));
        }

        [Fact]
        public void PreviewControlLocalizer_GermanText_MarkedDefault_OrPlainDefault()
        {
            var localizer = new PreviewControlLocalizer();
            // For one id the localizer gives German text, for another the number followed by
            // itself in parentheses, and for the third just the number.
            Assert.Equal("Abbrechen", localizer.GetLocalizedString((PreviewStringId)1));
            Assert.Equal("39(39)", localizer.GetLocalizedString((PreviewStringId)39));
            Assert.Equal("49", localizer.GetLocalizedString((PreviewStringId)49));
        }

        [Fact]
        public void SetTabPageHeaderColor_ShowsASwatchInTheTabHeader_TransparentRemovesIt()
        {
            using (var tabs = new TabControl())
            {
                var page = new DevExpress.XtraTab.XtraTabPage();
                // The colour is set before the page joins the tab control, and its swatch is then
                // looked up in the control's image list.
                page.SetTabPageHeaderColor(System.Drawing.Color.Red);
                tabs.TabPages.Add(page);
                var header = (System.Drawing.Bitmap)tabs.ImageList.Images[page.ImageIndex];
                // Pixel (8, 8) is full red and pixel (1, 1) is fully transparent, so the swatch
                // has a clear margin.
                Assert.Equal((255, 0), (header.GetPixel(8, 8).R, header.GetPixel(1, 1).A)); // red square, clear margin
                page.SetTabPageHeaderColor(System.Drawing.Color.Transparent);
                // Transparent removes the image: Image is null and ImageIndex is -1.
                Assert.Equal((null, -1), (page.Image, page.ImageIndex));
            }
        }
    }
}
