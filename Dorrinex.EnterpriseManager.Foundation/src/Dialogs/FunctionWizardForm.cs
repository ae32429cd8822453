using System.Collections.Generic;
using Dorrinex.EnterpriseManager.Foundation.Plugin;

namespace Dorrinex.EnterpriseManager.Host
{
    /// <summary>
    /// Funktionsassistent: die Funktionen eines Plug-ins mit ihrer Beschreibung; die gewählte wird gestartet.
    /// </summary>
    public class FunctionWizardForm : ListAuswahlForm
    {
        public FunctionWizardForm(List<PluginFunction> functions)
            : base("Funktionsassistent", false, "Funktion", "Beschreibung")
        {
            FillList(functions, x => new[] { x.Name, x.Description }, x => false);
        }

        /// <summary>Die beim OK gewählte Funktion, sonst null.</summary>
        public PluginFunction FunctionToStart
        {
            get { return SelectedEntry as PluginFunction; }
        }
    }
}
