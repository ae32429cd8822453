/*
 * Shows the databases of the current installation in a list and either returns the chosen one or
 * writes the ticks back. The private constructor sets the title, the columns and whether rows have
 * checkboxes, which happens only in AnwendungsintegrierteDatenbank mode. It adds Edit and, with
 * includeCustom, Add, then fills the list. FillDatenbanken rebuilds the rows, filtered by server
 * and mode, and runs again after each confirmed add or custom edit so that entry is selected.
 * Accept copies the ticks into IsActivated, and a plain selection is read after OK through
 * GetSelectedDatenbank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Foundation.UI;

using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Host
{
    /// <summary>
    /// Auswahl der Datenbanken der aktuellen Installation (mit includeCustom auch der eigenen Einträge, mit einer
    /// Serveradresse nur die dieses Servers). Eigene Einträge werden hier mit AddDatabaseForm angelegt und bearbeitet
    /// und in den EMT-Einstellungen gespeichert; die übrigen werden nur angezeigt.
    /// </summary>
    public class Datenbankauswahl : ListAuswahlForm
    {
        private SimpleButton simpleButtonAdd;
        private SimpleButton simpleButtonEdit;

        private readonly DatenbankauswahlAnzeigeModus _modus;
        private readonly bool _includeCustom;
        /// <summary>
        /// Never null; an empty address turns the server filter off.
        /// </summary>
        private readonly string _serverAddress;

        /// <summary>
        /// Auswahl einer Datenbank; ohne noInternalSelection ist die aktivierte Datenbank vorgewählt.
        /// </summary>
        public Datenbankauswahl(bool includeCustom, bool noInternalSelection, string serverAddressToFilterBy)
            : this(DatenbankauswahlAnzeigeModus.EinDatenbankauswahl, includeCustom, serverAddressToFilterBy, !noInternalSelection)
        {
        }

        public Datenbankauswahl(DatenbankauswahlAnzeigeModus modus, bool includeCustom, string serverAddressToFilterBy)
            : this(modus, includeCustom, serverAddressToFilterBy, true)
        {
        }

        /// <summary>
        /// Both public constructors end here; preselect only matters without checkboxes, where it
        /// decides whether the activated database is selected at start. EinDatenpfadauswahl changes
        /// only the title and the data path filter.
        /// </summary>
        private Datenbankauswahl(DatenbankauswahlAnzeigeModus modus, bool includeCustom, string serverAddressToFilterBy, bool preselect)
            : base(modus == DatenbankauswahlAnzeigeModus.EinDatenpfadauswahl ? "Datenpfadauswahl" : "Datenbankauswahl",
                   modus == DatenbankauswahlAnzeigeModus.AnwendungsintegrierteDatenbank,
                   "Name", "Server", "Pfad von außen", "Datenpfad")
        {
            _modus = modus;
            _includeCustom = includeCustom;
            _serverAddress = serverAddressToFilterBy ?? "";

            // Edit exists in every mode, but only custom entries are edited by reference and
            // saved.
            simpleButtonEdit = new SimpleButton { Text = "Bearbeiten" };
            simpleButtonEdit.Click += simpleButtonEdit_Click;
            panelButtons.Controls.Add(simpleButtonEdit);
            // Neue Einträge sind eigene; sie erscheinen nur, wenn die eigenen Einträge gezeigt werden.
            if (includeCustom)
            {
                simpleButtonAdd = new SimpleButton { Text = "Hinzufügen" };
                simpleButtonAdd.Click += simpleButtonAdd_Click;
                panelButtons.Controls.Add(simpleButtonAdd);
            }

            // The list is still empty here, so no ticks are carried over and the marks come from
            // IsActivated or preselect.
            FillDatenbanken(null, preselect);
        }

        /// <summary>Die gewählte Datenbank (nach OK), sonst null.</summary>
        public DatenbankInfo GetSelectedDatenbank()
        {
            return SelectedEntry as DatenbankInfo;
        }

        private void FillDatenbanken(DatenbankInfo selected, bool preselect)
        {
            var infos = _includeCustom ? Application.Instance.AllDatabaseInfos : Application.Instance.CurrentConfiguration.DatenbankInfos;
            // The server filter ignores letter case, so "SRV01" keeps an entry with server "srv01"
            // but drops "SRV02"; in EinDatenpfadauswahl, entries with a null or empty DatenPfad
            // are dropped as well.
            var shown = infos.Where(x => _serverAddress.Length == 0 || string.Equals(x.ServerName, _serverAddress, StringComparison.OrdinalIgnoreCase))
                             .Where(x => _modus != DatenbankauswahlAnzeigeModus.EinDatenpfadauswahl || !string.IsNullOrEmpty(x.DatenPfad));
            // Beim Neufüllen nach Hinzufügen/Bearbeiten bleiben die noch nicht übernommenen Häkchen erhalten.
            var ticked = listView.Items.Count > 0 ? listView.CheckedItems.Cast<ListViewItem>().Select(i => i.Tag).ToList() : null;
            // With checkboxes, a refill keeps the earlier ticks by object reference, and the first
            // fill uses IsActivated. Without checkboxes, the entry passed in is selected, or else
            // the activated one if preselect is set; FillList selects only the first match.
            FillList(shown, x => new[] { x.CustomName, x.ServerName, x.AccessPfad, x.DatenPfad },
                     x => listView.CheckBoxes ? (ticked != null ? ticked.Contains(x) : x.IsActivated) : (selected != null ? x == selected : preselect && x.IsActivated));
        }

        protected override void OnSelectionChanged()
        {
            base.OnSelectionChanged();
            // Guards against a selection change that arrives before the constructor has created
            // the button.
            if (simpleButtonEdit != null)
            {
                simpleButtonEdit.Enabled = listView.SelectedItems.Count > 0;
            }
        }

        /// <summary>
        /// Mit Häkchen: die angehakten Datenbanken werden die aktivierten; die eigenen werden so gespeichert.
        /// </summary>
        protected override bool Accept()
        {
            // Without checkboxes nothing is changed here; the chosen row has already been stored
            // in SelectedEntry.
            if (listView.CheckBoxes)
            {
                // Every row is written, so an unticked row loses IsActivated as well as a ticked
                // one gaining it.
                foreach (ListViewItem item in listView.Items)
                {
                    ((DatenbankInfo)item.Tag).IsActivated = item.Checked;
                }
                // Without includeCustom the flags are set on the objects but Save is not called
                // here.
                if (_includeCustom)
                {
                    Application.Instance.Save();
                }
            }
            // Always true, so OK always closes the dialog.
            return true;
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            DatenbankInfo database = null;
            // The form gets a null reference, and the new entry is read back from form.Database.
            using (var form = new AddDatabaseForm(ref database))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    Application.Instance.GlobalConfig.DatenbankInfos.Add(form.Database);
                    Application.Instance.Save();
                    // In checkbox mode the new entry comes up unticked, because ticks are carried
                    // over only for objects that were already in the list.
                    FillDatenbanken(form.Database, false);
                }
            }
        }

        private void simpleButtonEdit_Click(object sender, EventArgs e)
        {
            // Edit acts on the selected row; with none selected the click does nothing.
            var database = GetFocusedEntry() as DatenbankInfo;
            if (database == null) return;
            if (database.IsCustom)
            {
                using (var form = new AddDatabaseForm(ref database))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        Application.Instance.Save();
                        FillDatenbanken(database, false);
                    }
                }
            }
            else
            {
                // For an entry that is not custom, the form's result is ignored; nothing is saved
                // and the list is not refilled.
                using (var form = new AddDatabaseForm(database))
                {
                    form.ShowDialog(this);
                }
            }
        }
    }
}
