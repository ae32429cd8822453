/*
 * Shows the configured paths of one database in read-only text boxes. The constructor picks a
 * database with GetSelectedDbIndex and, if that entry has a server path, loads it through
 * Initialize. The toolbar button opens a selection dialog and calls Initialize again with the
 * chosen entry. Initialize either fills every box from a DestinationManager by key name or, for a
 * null or empty path, blanks them and shows the no-server-path label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.CLI.Base;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Foundation.UI;


namespace Dorrinex.EnterpriseManager.Plugins.DatenbankPfade
{
	public partial class PluginUserControl : XtraUserControl
	{
		/// <summary>
		/// Der Pfad auf die ausgewählte Datenbank.
		/// </summary>
		private string _selectedDbPath;

		/// <summary>
		/// Holds the list from Application.Instance.AllDatabaseInfos; GetSelectedDbIndex may set
		/// IsActivated on one of its entries.
		/// </summary>
		private List<DatenbankInfo> DatenbankInfos { get; set; }
		
		public PluginUserControl()
		{
			InitializeComponent(); //Fenster Initialisieren
			DatenbankInfos = Dorrinex.EnterpriseManager.Foundation.Framework.Application.Instance.AllDatabaseInfos;
			int sdx = GetSelectedDbIndex();
            
			// When sdx is -1, or the entry's ServerPfad is null, Initialize is skipped, so the
			// boxes stay empty and the warning label stays hidden.
			_selectedDbPath = (sdx >= 0) ? DatenbankInfos[sdx].ServerPfad : null;
            if (_selectedDbPath != null) //falls keine Datenbank definiert wird, muss der ausgewählte Pfad null sein.
            {
				barEditItemSelectedDbName.EditValue = DatenbankInfos[sdx].Name;
				Initialize(_selectedDbPath); //Fensterinhalte Laden
			}
			
		}
		
		/// <summary>
		/// Initialisiert das UserControl-Fenster und holt die Datenbankpfade.
		/// </summary>
		public void Initialize(string dbpath)
		{
			// Clearing only visits TextEdits placed directly inside a GroupControl that is a child
			// of this control, which is where the designer puts all of them.
			if ((dbpath == null) || (dbpath == ""))
			{
				//keine Datenbank ausgewählt, Fenster leeren
				foreach (Control item in Controls)
				{
					if (item is GroupControl)
					{
						GroupControl gc = (GroupControl)item;
						foreach (Control gcctl in gc.Controls)
						{
							if (gcctl is TextEdit)
							{
								TextEdit ed = (TextEdit)gcctl;
								ed.EditValue = "";
							}
						}
					}
				}
				labelControl_keinServerpfad.Visible = true;
				return;
			}
			labelControl_keinServerpfad.Visible = false;
			DestinationManager dm = new DestinationManager();
			//Datenbankpfade holen
			dm.SetCurrentDBPath(dbpath);

			//Fenster mit DB-Pfaden laden
			textEditAdoffice.EditValue = dm.GetValue("Adoffice");
			textEditConfig.EditValue = dm.GetValue("Config");
			textEditModulpath.EditValue = dm.GetValue("Modulpath");
			// The key "Zmis" fills textEditZmisO, so key and box names do not always match.
			textEditZmisO.EditValue = dm.GetValue("Zmis");
			textEditzmisdata.EditValue = dm.GetValue("zmisdata");
			textEditCmspath.EditValue = dm.GetValue("Cmspath");
			textEditDatapath.EditValue = dm.GetValue("Datapath");
			textEditDocpath.EditValue = dm.GetValue("Docpath");
			textEditListpath.EditValue = dm.GetValue("Listpath");
			textEditRechpath.EditValue = dm.GetValue("Rechpath");
			textEditScanpath.EditValue = dm.GetValue("Scanpath");
			textEditSteupath.EditValue = dm.GetValue("Steupath");
			textEditAllusersprofile.EditValue = dm.GetValue("Allusersprofile");
			textEditProgramfiles.EditValue = dm.GetValue("Programfiles");
			textEditSystemroot.EditValue = dm.GetValue("Systemroot");
			textEditUserprofile.EditValue = dm.GetValue("Userprofile");
			textEditWindir.EditValue = dm.GetValue("Windir");
			textEditWinsysdir.EditValue = dm.GetValue("Winsysdir");
            textEditExcel.EditValue = dm.GetValue("Excel");
			textEditOutlook.EditValue = dm.GetValue("Outlook");
			textEditWinword.EditValue = dm.GetValue("Winword");
			textEditAccesspath.EditValue = dm.GetValue("Accesspath");
            textEditServerpath.EditValue = dm.GetValue("Serverpath");
		}

		/// <summary>
		/// Returns the first entry that is activated and not custom. Failing that, it takes the
		/// first non-custom entry whose lower-cased name starts with "standard", marks it activated
		/// and returns it; otherwise it returns -1. Example: [custom and activated, "Standard A"
		/// inactive, "B" activated] gives fdx=1 at i=1, then sdx=2 at i=2, so 2 is returned.
		/// </summary>
		private int GetSelectedDbIndex()
		{
			int sdx = -1; //selected
			int fdx = -1; //first
			for (int i = 0; i < DatenbankInfos.Count; i++)
			{
				if (DatenbankInfos[i].IsActivated && !DatenbankInfos[i].IsCustom)
				{
					sdx = i;
					break;
				}
				else if ((fdx == -1) && !DatenbankInfos[i].IsCustom && (DatenbankInfos[i].Name.ToLower().StartsWith("standard")))
				{
					fdx = i;
				}
			}
			if ((sdx == -1) && (fdx != -1))
			{
				// This changes the entry in the shared list, not a local copy.
				DatenbankInfos[fdx].IsActivated = true;
				sdx = fdx;
			}
			return sdx;
		}


		private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
            var dsr = FoundationDialogStarter.ShowDatabaseSelectionDialog(DatenbankauswahlAnzeigeModus.AnwendungsintegrierteDatenbank, false, "");
            if (dsr.DialogResult == DialogResult.OK)
			{
				// Only the first selected database is used. An OK result with an empty selection
				// leaves the view unchanged.
				if (dsr.SelectedDbs.Any())
				{
					//einzelne DB-Auswahl
					Initialize(dsr.SelectedDbs[0].ServerPfad);
					barEditItemSelectedDbName.EditValue = dsr.SelectedDbs[0].Name;
				}
			}
		}

    }

}
