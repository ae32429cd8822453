using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dorrinex.App.Global.IniSettings
{
    /// <summary>
    /// Liest und schreibt die Optionen einer INI-Datei der Installation über die INI-Funktionen von WinApi.
    /// </summary>
    public class SettingsBO
    {
        public enum DorrinexOptionMode
        {
            /// <summary>
            /// Die DORRINEX-Optionen der Installation (dorrinex.ini).
            /// </summary>
            DorrinexWizard
        }

        private const string DorrinexIni = "dorrinex.ini";

        /// <summary>
        /// Ein leerer Dateiname steht für die Optionsdatei dorrinex.ini der Installation.
        /// </summary>
        public SettingsBO(DorrinexOptionMode mode, string installationPath, string iniFileName)
        {
            this.IniFilePath = Path.Combine(installationPath ?? "", string.IsNullOrEmpty(iniFileName) ? DorrinexIni : iniFileName);
        }

        public string IniFilePath { get; private set; }

        /// <summary>
        /// Die Abschnitte mit ihren Schlüsseln in der Reihenfolge der Datei (Namen ohne Beachtung der Groß-/Kleinschreibung);
        /// eine fehlende Datei hat keine.
        /// </summary>
        public Dictionary<string, List<string>> GetOptionNames()
        {
            var names = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (string section in SplitNames(WinApi.GetPrivateProfileString(null, null, "", this.IniFilePath)))
            {
                if (!names.ContainsKey(section))
                {
                    names.Add(section, SplitNames(WinApi.GetPrivateProfileString(section, null, "", this.IniFilePath)).Distinct(StringComparer.OrdinalIgnoreCase).ToList());
                }
            }
            return names;
        }

        /// <summary>
        /// WinApi liefert Namenslisten wie Win32 durch '\0' getrennt.
        /// </summary>
        private static string[] SplitNames(string names)
        {
            return names.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public string GetValue(string section, string key)
        {
            return WinApi.GetPrivateProfileString(section, key, "", this.IniFilePath);
        }

        public bool SetValue(string section, string key, string value)
        {
            return WinApi.WritePrivateProfileString(section, key, value, this.IniFilePath);
        }
    }
}
