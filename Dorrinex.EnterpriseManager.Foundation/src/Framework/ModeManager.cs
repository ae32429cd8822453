namespace Dorrinex.EnterpriseManager.Foundation.Framework
{
  /// <summary>
  /// Die Betriebsarten der Oberfläche; der Host setzt sie aus den Befehlszeilenschaltern.
  /// </summary>
  public class ModeManager
  {
    public enum GuiMode
    {
      /// <summary>Normale Oberfläche des EMT.</summary>
      Standard,
      /// <summary>Kompatibilitätsmodus: Datenbanken werden als .dat-Datei gewählt.</summary>
      Kompatibel,
      /// <summary>Das EMT dient als Host des Dashboards.</summary>
      HostGui
    }

    public GuiMode HostGuiMode { get; set; } = GuiMode.Standard;

    /// <summary>
    /// Erweiterter Modus: zeigt u. a. die E-Mail-Einstellungen.
    /// </summary>
    public bool ExtendedMode { get; set; }
  }
}
