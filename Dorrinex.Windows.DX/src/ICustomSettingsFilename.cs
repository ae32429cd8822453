
namespace Dorrinex.Windows.DX
{
    /// <summary>
    /// Schnittstelle für individuelle Benutzereinstellungen auf der Arbeitsstation
    /// verwendet bei der Grid Anzeige (VGrid, BandedGrid, ...)
    /// </summary>
    public interface ICustomSettingsFilename
    {
        /// <summary>
        /// File name where the workstation's user-specific grid layout settings are stored.
        /// </summary>
        string CustomSettingsFilename { get; }
    }
}
