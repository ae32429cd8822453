using Dorrinex.EnterpriseManager.Foundation.LogManager;

namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    /// <summary>
    /// Ein Knoten im Baum der Protokolle: ein Plugin (Gruppe, Path leer) oder eine Protokolldatei.
    /// </summary>
    public class TreeItemNodeLogfile
    {
        public TreeItemNodeLogfile(string name, string path, string createDate, string date, LogfileContentType contentType, ILogfileProvider logfileProvider)
        {
            this.Name = name;
            this.Path = path;
            this.Date = date;
            this.ContentType = contentType;
            this.LogfileProvider = logfileProvider;
            this.Children = new TreeItemNodeLogfiles();
        }

        public string Name { get; private set; }
        /// <summary>Voller Pfad der Protokolldatei; leer bei einer Gruppe.</summary>
        public string Path { get; private set; }
        /// <summary>Änderungsdatum</summary>
        public string Date { get; private set; }
        public LogfileContentType ContentType { get; private set; }
        /// <summary>Der Provider, aus dem die Datei stammt; null = der der Anwendung.</summary>
        public ILogfileProvider LogfileProvider { get; set; }
        public TreeItemNodeLogfiles Children { get; private set; }
    }
}
