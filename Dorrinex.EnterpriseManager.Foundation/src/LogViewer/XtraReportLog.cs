using DevExpress.XtraReports.UI;

namespace Dorrinex.App.Setup.LogViewer
{
    /// <summary>
    /// Druck eines Protokolls: die Tagesabschnitte (LogSection) der Datenquelle mit ihren Einträgen.
    /// </summary>
    public class XtraReportLog : XtraReport
    {
        /// <summary>
        /// Der Name des Protokolls ist der Titel des Berichts.
        /// </summary>
        public void SetLogName(string logName)
        {
            this.DisplayName = logName;
        }
    }
}
