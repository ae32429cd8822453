using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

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
        /// Die Abschnitte mit ihren Schlüsseln in der Reihenfolge der Datei (Namen ohne Beachtung der Groß-/Kleinschreibung).
        /// WinApi liest nur Werte, die Namen werden deshalb hier aus der Datei gelesen; eine fehlende Datei hat keine.
        /// </summary>
        public Dictionary<string, List<string>> GetOptionNames()
        {
            var names = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(this.IniFilePath))
            {
                return names;
            }

            List<string> keys = null;
            foreach (string line in File.ReadAllLines(this.IniFilePath, Encoding.GetEncoding(28591)))
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.IndexOf(']') > 0)
                {
                    string section = text.Substring(1, text.IndexOf(']') - 1).Trim();
                    if (!names.TryGetValue(section, out keys))
                    {
                        keys = new List<string>();
                        names.Add(section, keys);
                    }
                }
                else if (keys != null && !text.StartsWith(";") && text.IndexOf('=') > 0)
                {
                    string key = text.Substring(0, text.IndexOf('=')).Trim();
                    if (!keys.Contains(key, StringComparer.OrdinalIgnoreCase))
                    {
                        keys.Add(key);
                    }
                }
            }
            return names;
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
