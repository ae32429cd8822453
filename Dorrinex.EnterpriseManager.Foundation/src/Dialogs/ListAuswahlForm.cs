using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dorrinex.EnterpriseManager.Host
{
    /// <summary>
    /// Grundform der Auswahldialoge: eine Liste und darunter die Schaltflächen. Ohne Häkchen wird ein Eintrag
    /// gewählt (OK erst dann möglich, Doppelklick bestätigt); mit Häkchen werden die Einträge angehakt.
    /// </summary>
    public class ListAuswahlForm : XtraForm
    {
        protected ListView listView;
        protected FlowLayoutPanel panelButtons;
        protected SimpleButton simpleButtonOk;
        protected SimpleButton simpleButtonCancel;

        /// <summary>Der beim OK gewählte Eintrag (Tag der Zeile), sonst null.</summary>
        protected object SelectedEntry { get; private set; }

        protected ListAuswahlForm(string text, bool checkBoxes, params string[] columns)
        {
            listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, CheckBoxes = checkBoxes };
            foreach (var column in columns)
            {
                listView.Columns.Add(column, 600 / columns.Length);
            }
            listView.SelectedIndexChanged += (s, e) => OnSelectionChanged();
            listView.DoubleClick += (s, e) => { if (!listView.CheckBoxes) simpleButtonOk.PerformClick(); };

            simpleButtonCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            simpleButtonOk = new SimpleButton { Text = "OK" };
            simpleButtonOk.Click += simpleButtonOk_Click;
            panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            panelButtons.Controls.Add(simpleButtonCancel);
            panelButtons.Controls.Add(simpleButtonOk);

            Controls.Add(listView);
            Controls.Add(panelButtons);
            CancelButton = simpleButtonCancel;
            ClientSize = new System.Drawing.Size(620, 300);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = text;
        }

        /// <summary>
        /// Füllt die Liste neu; markiert (angehakt bzw. gewählt) werden die Einträge, für die isMarked zutrifft.
        /// </summary>
        protected void FillList<T>(IEnumerable<T> entries, Func<T, string[]> texts, Func<T, bool> isMarked)
        {
            listView.Items.Clear();
            foreach (var entry in entries)
            {
                var item = listView.Items.Add(new ListViewItem(texts(entry)) { Tag = entry });
                if (listView.CheckBoxes)
                {
                    item.Checked = isMarked(entry);
                }
                else if (isMarked(entry) && listView.SelectedItems.Count == 0)
                {
                    item.Selected = true;
                }
            }
            OnSelectionChanged();
        }

        /// <summary>Der Eintrag der gewählten Zeile, null ohne Wahl.</summary>
        protected object GetFocusedEntry()
        {
            return listView.SelectedItems.Count > 0 ? listView.SelectedItems[0].Tag : null;
        }

        protected virtual void OnSelectionChanged()
        {
            simpleButtonOk.Enabled = listView.CheckBoxes || listView.SelectedItems.Count > 0;
        }

        /// <summary>Übernimmt die Auswahl beim OK; false lässt den Dialog offen.</summary>
        protected virtual bool Accept()
        {
            return true;
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            SelectedEntry = GetFocusedEntry();
            if (Accept())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
