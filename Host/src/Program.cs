/*
 * Starts the application. It applies command-line switches to the mode manager, makes sure an
 * installation is configured, then runs the main window with the plugins found next to the
 * executable. Without a configured installation the user is asked for one first; cancelling that
 * dialog ends the program before any window or plugin is loaded.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Localization;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.UI;
using Dorrinex.Windows.DX;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Host
{
    internal static class Program
    {
        /// <summary>
        /// Schalter: /kompatibel (Kompatibilitätsmodus), /hostgui (Host-GUI-Modus), /erweitert (erweiterter Modus).
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            var app = Application.Instance;
            // Switches are applied before the main window is created.
            SetModes(app.ModeManager, args);

            // Beim ersten Start ist keine Installation bekannt: der Anwender gibt sie an.
            if (string.IsNullOrEmpty(app.CurrentConfiguration.InstallationPfad))
            {
                var path = FoundationDialogStarter.ShowDorrinexPathDialog(app.GlobalConfig.LogFilePfad);
                if (path.DialogResult != DialogResult.OK)
                {
                    return;
                }
                // The chosen installation becomes the current configuration and is saved before
                // the plugins are loaded.
                app.SetCurrentConfiguration(path.Name, path.InstallationPath, path.LogPath);
                app.Save();
            }

            PreviewLocalizer.Active = new PreviewControlLocalizer();
            // Plugins are searched in the folder the program was started from, its AppDomain base
            // directory.
            System.Windows.Forms.Application.Run(new MainForm(PluginCatalog.Compose(AppDomain.CurrentDomain.BaseDirectory)));
        }

        internal static void SetModes(ModeManager modeManager, string[] args)
        {
            foreach (var arg in args)
            {
                // Leading slashes and dashes are stripped and case is ignored, so "/Erweitert",
                // "-erweitert" and "--ERWEITERT" all set extended mode. Unknown arguments are
                // skipped, and when both kompatibel and hostgui are given, the later one wins.
                switch (arg.TrimStart('/', '-').ToLowerInvariant())
                {
                    case "kompatibel":
                        modeManager.HostGuiMode = ModeManager.GuiMode.Kompatibel;
                        break;
                    case "hostgui":
                        modeManager.HostGuiMode = ModeManager.GuiMode.HostGui;
                        break;
                    case "erweitert":
                        modeManager.ExtendedMode = true;
                        break;
                }
            }
        }
    }
}
