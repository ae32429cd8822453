namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    /// <summary>
    /// Was die Datenbank- und Serverauswahl anbietet.
    /// </summary>
    public enum DatenbankauswahlAnzeigeModus
    {
        /// <summary>Eine Datenbank (ein Server) wird ausgewählt.</summary>
        EinDatenbankauswahl,
        /// <summary>Eine Datenbank wird über ihren Datenpfad ausgewählt; nur Datenbanken mit Datenpfad.</summary>
        EinDatenpfadauswahl,
        /// <summary>Die Datenbanken (Server), mit denen die Anwendung arbeitet, werden angehakt (IsActivated).</summary>
        AnwendungsintegrierteDatenbank
    }
}
