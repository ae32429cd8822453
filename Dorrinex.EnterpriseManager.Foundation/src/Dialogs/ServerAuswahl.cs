using System.Windows.Forms;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Foundation.UI;

using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Host
{
    /// <summary>
    /// Auswahl der Server der aktuellen Installation (mit includeCustom auch der eigenen Einträge): im Modus
    /// EinDatenbankauswahl wird ein Server gewählt (der aktivierte ist vorgewählt), sonst werden die Server angehakt,
    /// mit denen die Anwendung arbeitet.
    /// </summary>
    public class ServerAuswahl : ListAuswahlForm
    {
        private readonly bool _includeCustom;

        public ServerAuswahl(DatenbankauswahlAnzeigeModus modus, bool includeCustom)
            : base("Serverauswahl", modus != DatenbankauswahlAnzeigeModus.EinDatenbankauswahl, "Name", "Adresse")
        {
            _includeCustom = includeCustom;
            var infos = includeCustom ? Application.Instance.AllServerInfos : Application.Instance.CurrentConfiguration.ServerInfos;
            FillList(infos, x => new[] { x.CustomName, x.Address }, x => x.IsActivated);
        }

        /// <summary>Der gewählte Server (nach OK), sonst null.</summary>
        public ServerInfo GetSelectedServer()
        {
            return SelectedEntry as ServerInfo;
        }

        /// <summary>
        /// Mit Häkchen: die angehakten Server werden die aktivierten; die eigenen werden so gespeichert.
        /// </summary>
        protected override bool Accept()
        {
            if (listView.CheckBoxes)
            {
                foreach (ListViewItem item in listView.Items)
                {
                    ((ServerInfo)item.Tag).IsActivated = item.Checked;
                }
                if (_includeCustom)
                {
                    Application.Instance.Save();
                }
            }
            return true;
        }
    }
}
