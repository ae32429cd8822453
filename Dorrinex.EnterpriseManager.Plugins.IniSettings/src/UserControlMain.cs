/*
 * Lists every section and key of the installation's INI file as rows of a vertical grid, and
 * writes edited values back through SettingsBO. The constructor reads all names and values once.
 * Each row is paired with the value last read or written, and that pair is the only record of what
 * is unsaved. IsModified, Save and CanClose all compare the grid's current value with that stored
 * value, so a host can call CanClose before leaving the page and Save at any time.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.Windows.DX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dorrinex.App.Global.IniSettings
{
    /// <summary>
    /// Zeigt die Optionen der INI-Datei in einem vertikalen Grid: eine Kategorie je Abschnitt, eine Zeile je Schlüssel.
    /// Ohne erweiterte Rechte (advanced) sind die Optionen nur zu lesen.
    /// </summary>
    public class UserControlMain : XtraUserControl
    {
        private readonly SettingsBO _settings;
        private readonly bool _advanced;
        /// <summary>
        /// One entry per grid row, in the order the rows were added; Save and CanClose walk this
        /// list, not the grid.
        /// </summary>
        private readonly List<OptionRow> _optionRows = new List<OptionRow>();
        private VGridHelper _gridHelper;

        private VGridControl vGridControlOptions;
        private PanelControl panelControlButtons;
        private SimpleButton simpleButtonSave;

        /// <summary>
        /// Eine Grid-Zeile mit Abschnitt, Schlüssel und dem Wert, der zuletzt gelesen oder gespeichert wurde.
        /// </summary>
        private class OptionRow
        {
            public string Section;
            public string Key;
            public string SavedValue;
            public BaseRow Row;

            public string Value
            {
                // Reads the row's current editor value; Convert.ToString turns a null value into
                // an empty string, so an emptied cell compares equal to a key that was read as
                // empty.
                get { return Convert.ToString(this.Row.Properties.Value); }
            }
        }

        public UserControlMain(SettingsBO.DorrinexOptionMode mode, string installationPath, string iniFileName, bool advanced)
        {
            this._settings = new SettingsBO(mode, installationPath, iniFileName);
            // Must be set before InitializeComponent and LoadOptions, which both read it: the save
            // button is enabled only when it is true, and LoadOptions passes its inverse for every
            // row.
            this._advanced = advanced;
            InitializeComponent();
            LoadOptions();
        }

        public bool IsModified
        {
            // Plain ordinal string comparison, so changing only the case of a value, e.g. "Yes" to
            // "yes", also counts as a change.
            get { return this._optionRows.Any(o => o.Value != o.SavedValue); }
        }

        private void InitializeComponent()
        {
            this.vGridControlOptions = new VGridControl();
            this.panelControlButtons = new PanelControl();
            this.simpleButtonSave = new SimpleButton();

            this.simpleButtonSave.Text = "Speichern";
            this.simpleButtonSave.Dock = DockStyle.Right;
            this.simpleButtonSave.Enabled = this._advanced;
            this.simpleButtonSave.Click += new EventHandler(this.simpleButtonSave_Click);

            this.panelControlButtons.Dock = DockStyle.Bottom;
            this.panelControlButtons.Height = 32;
            this.panelControlButtons.Controls.Add(this.simpleButtonSave);

            this.vGridControlOptions.Dock = DockStyle.Fill;

            this.Controls.Add(this.vGridControlOptions);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "UserControlMain";
        }

        private void LoadOptions()
        {
            this._gridHelper = new VGridHelper(this.vGridControlOptions);

            foreach (KeyValuePair<string, List<string>> section in this._settings.GetOptionNames())
            {
                BaseRow category = this._gridHelper.AddCategory(section.Key);
                foreach (string key in section.Value)
                {
                    string value = this._settings.GetValue(section.Key, key);
                    // Each row is named by section and key joined with a backslash, e.g. section
                    // General and key Path give "General\Path"; the read-only flag passed is the
                    // inverse of _advanced.
                    BaseRow row = this._gridHelper.AddEditorRow(VGridHelper.EditorType.Text, key, !this._advanced, value, section.Key + "\\" + key, false, null, category);
                    this._optionRows.Add(new OptionRow { Section = section.Key, Key = key, SavedValue = value, Row = row });
                }
            }
        }

        /// <summary>
        /// Schreibt nur die geänderten Werte in die Datei; false, wenn ein Wert nicht geschrieben werden konnte.
        /// </summary>
        public bool Save()
        {
            // Commits an edit still open in the active cell; otherwise its new text would not yet
            // be in the row's value and would be neither compared nor written.
            this.vGridControlOptions.CloseEditor();
            bool saved = true;
            foreach (OptionRow option in this._optionRows.Where(o => o.Value != o.SavedValue))
            {
                if (this._settings.SetValue(option.Section, option.Key, option.Value))
                {
                    // Only a successful write moves the saved value forward; a row that failed
                    // stays modified, so a later Save or CanClose tries it again.
                    option.SavedValue = option.Value;
                }
                else
                {
                    saved = false;
                }
            }
            // One message covers all failures, shown after every changed row has been tried.
            if (!saved)
            {
                StandardMessageBox.Show(this, "Die Optionen konnten nicht in \"" + this._settings.IniFilePath + "\" gespeichert werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return saved;
        }

        /// <summary>
        /// Fragt bei ungespeicherten Änderungen nach: Ja speichert, Nein verwirft sie, Abbrechen lässt die Seite offen.
        /// </summary>
        public bool CanClose()
        {
            // As in Save, an open edit must be committed before IsModified is checked.
            this.vGridControlOptions.CloseEditor();
            if (this.IsModified)
            {
                DialogResult result = StandardMessageBox.Show(this, "Änderungen speichern?", "EMT: Nicht gespeicherte Änderungen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Ja lässt die Seite offen, wenn das Speichern scheitert.
                if (result == DialogResult.Yes)
                {
                    return Save();
                }
                else if (result == DialogResult.No)
                {
                    // No restores each row to its last saved value, so the grid matches the file
                    // again before closing is allowed.
                    foreach (OptionRow option in this._optionRows)
                    {
                        option.Row.Properties.Value = option.SavedValue;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            // The result is not needed here because Save reports failures itself.
            Save();
        }
    }
}
