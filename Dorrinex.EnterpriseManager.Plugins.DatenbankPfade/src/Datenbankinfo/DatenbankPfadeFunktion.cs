/*
 * Holds a pair of strings, a function entry and its description, which the constructor sets and
 * public setters can change later.
 */
namespace Dorrinex.EnterpriseManager.Plugins.Datenbankinfo
{
    public class DatenbankPfadeFunktion
    {
        public string Funktion { get; set; }
        public string Beschreibung { get; set; }

        public DatenbankPfadeFunktion(string funktion, string beschreibung)
        {
            this.Funktion = funktion;
            this.Beschreibung = beschreibung;
        }
    }
}
