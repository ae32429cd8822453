using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Dorrinex.Business.Portal.LmgImportExport
{
    /// <summary>
    /// OneClick-Logindaten (LMG-Einstellungen) einer DORRINEX Applikationskonfigurationsdatei (dorrinex.exe.config):
    /// die Einträge unter appSettings, deren Schlüssel mit "Lmg" beginnt. Sie werden in eine Zip-Datei gesichert und
    /// aus ihr in eine andere Konfigurationsdatei wiederhergestellt.
    /// </summary>
    public class LmgBo
    {
        private const string KeyPrefix = "Lmg";
        private const string ZipEntryName = "LmgSettings.xml";

        private readonly string _configFilePath;

        public LmgBo(string configFilePath)
        {
            _configFilePath = configFilePath;
        }

        /// <summary>
        /// Schreibt alle LMG-Einstellungen in zipFile. Eine vorhandene Zip-Datei wird nur mit overwrite ersetzt; mit
        /// removeFromConfig werden die Einstellungen danach aus der Konfigurationsdatei entfernt.
        /// </summary>
        public void BackupAllLmgSettings(string zipFile, bool overwrite, bool removeFromConfig)
        {
            XDocument config = XDocument.Load(_configFilePath);
            var settings = GetLmgSettings(config).ToList();

            using (var stream = new FileStream(zipFile, overwrite ? FileMode.Create : FileMode.CreateNew))
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
            using (var entryStream = zip.CreateEntry(ZipEntryName).Open())
            {
                new XDocument(new XElement("appSettings", settings.Select(x => new XElement(x)))).Save(entryStream);
            }

            if (removeFromConfig && settings.Any())
            {
                settings.ForEach(x => x.Remove());
                config.Save(_configFilePath);
            }
        }

        /// <summary>
        /// Übernimmt die in zipFile gesicherten LMG-Einstellungen in die Konfigurationsdatei: vorhandene Schlüssel
        /// bekommen den gesicherten Wert, fehlende werden angefügt.
        /// </summary>
        public void RestoreAllLmgSettings(string zipFile)
        {
            XDocument backup;
            using (var zip = ZipFile.OpenRead(zipFile))
            {
                var entry = zip.GetEntry(ZipEntryName);
                if (entry == null)
                    throw new InvalidDataException("Die Datei \"" + zipFile + "\" enthält keine OneClick Logindaten.");
                using (var entryStream = entry.Open())
                {
                    backup = XDocument.Load(entryStream);
                }
            }

            XDocument config = XDocument.Load(_configFilePath);
            XElement appSettings = config.Root.Element("appSettings");
            if (appSettings == null)
            {
                appSettings = new XElement("appSettings");
                config.Root.Add(appSettings);
            }

            foreach (var setting in backup.Root.Elements("add"))
            {
                var existing = appSettings.Elements("add").FirstOrDefault(x => string.Equals((string)x.Attribute("key"), (string)setting.Attribute("key"), StringComparison.OrdinalIgnoreCase));
                if (existing != null)
                    existing.SetAttributeValue("value", (string)setting.Attribute("value"));
                else
                    appSettings.Add(new XElement(setting));
            }
            config.Save(_configFilePath);
        }

        private static System.Collections.Generic.IEnumerable<XElement> GetLmgSettings(XDocument config)
        {
            return config.Root.Elements("appSettings").Elements("add")
                .Where(x => ((string)x.Attribute("key") ?? "").StartsWith(KeyPrefix, StringComparison.OrdinalIgnoreCase));
        }
    }
}
