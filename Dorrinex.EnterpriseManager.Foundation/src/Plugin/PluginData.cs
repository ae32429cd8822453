namespace Dorrinex.EnterpriseManager.Foundation.Plugin
{
  /// <summary>
  /// Startdaten für CreateUserControl.
  /// </summary>
  public class PluginStartData
  {
  }

  /// <summary>
  /// Daten für Initialize.
  /// </summary>
  public class PluginInitData
  {
  }

  /// <summary>
  /// Eine Funktion, die ein Plug-in über GetFunctions anbietet (Auswahl im Funktionsassistenten).
  /// </summary>
  public class PluginFunction
  {
    public string Name { get; set; }
    public string Description { get; set; }
  }
}
