using System.Collections.Generic;
using System.Windows.Forms;

namespace Dorrinex.EnterpriseManager.Foundation.Plugin
{
  /// <summary>
  /// Ein Plug-in des EMT; der Host findet es über MEF ([Export(typeof(IEnterpriseManagerPlugin))] mit ExportMetadata).
  /// </summary>
  public interface IEnterpriseManagerPlugin
  {
    /// <summary>Erzeugt die Seite des Plug-ins.</summary>
    UserControl CreateUserControl(PluginStartData startData = null);

    /// <summary>Wird nach CreateUserControl aufgerufen.</summary>
    void Initialize(PluginInitData initData = null);

    /// <summary>Gibt die Seite frei; false, wenn sie nicht geschlossen werden darf.</summary>
    bool TryDestroyUserControl();

    string Execute(object[] parameters);

    bool HasGUI { get; }

    /// <summary>null: das Plug-in hat keine Einstellungen.</summary>
    PluginSettings GetSettings();

    /// <summary>null: das Plug-in bietet keine Funktionen an.</summary>
    List<PluginFunction> GetFunctions();
  }
}
