/*
 * Runs two stages in a fixed order: first console checks, then a window with the two-step flyout
 * tutorial, followed by the selection dialogs. The console stage reads values back from the gauge,
 * the coloured tab page, the skin, the portal status helper and three data contracts sent through
 * RoundTrip. The window stage cannot start earlier because Application.Run blocks until its form
 * is closed. The same gauge and page objects are reused on that form, so whatever state the
 * console part left on them is what the window shows. The three dialogs open one after another
 * only after the window has been closed, and each result is printed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.UserSkins.Dorrinex;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraTab;
using Dorrinex.ContractFoundation.Common;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Foundation.UI;
using Dorrinex.EnterpriseManager.Host;
using Dorrinex.EnterpriseManager.Plugins.Portalstatus;
using Dorrinex.Windows.DX;

namespace Dorrinex.EnterpriseManager.Example
{
    /// <summary>
    /// Beispiel für die Bibliotheksaufrufe, die weder der Host noch ein Plug-in macht: erst die Ergebnisse auf der
    /// Konsole, dann nacheinander ein Fenster mit Tacho und Tutorial, die Server- und die Datenbankauswahl (mit eigenen
    /// Einträgen) und der Funktionsassistent.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // Tacho: Wert, Maximum, Marken (als Paar, sortiert) und Fehlerzustand, aus der Anzeige zurückgelesen.
            var gauge = new GaugeWithCaptionControl("Speicher", Color.LimeGreen, 300, 120, new List<uint> { 280, 150 });
            // Digs the circular gauge out of the caption control so Show can read it; both Single
            // calls throw unless the control holds exactly one GaugeControl and that control
            // exactly one gauge.
            var circular = (CircularGauge)gauge.Controls.OfType<GaugeControl>().Single().Gauges.Single();
            Console.WriteLine($"Tacho: {Show(circular)}, Marken {string.Join("/", gauge.Markers)}");
            // Switched on and back off before the gauge goes on the window below, with a read-back
            // through Show after each call, so the three console lines can be compared.
            gauge.SetErrorState(true);
            Console.WriteLine($"Tacho im Fehlerzustand: {Show(circular)}");
            gauge.SetErrorState(false);
            Console.WriteLine($"Tacho wieder normal: {Show(circular)}");

            var page = new XtraTabPage { Text = "Speicher" };
            page.SetTabPageHeaderColor(Color.Red);
            // Reads one pixel of the header image left by SetTabPageHeaderColor; the cast fails
            // unless that image is a Bitmap, and GetPixel throws if the image is smaller than 9 by
            // 9 pixels.
            Console.WriteLine($"Reiterfarbe: {((Bitmap)page.Image).GetPixel(8, 8)}");

            Console.WriteLine("Skin: " + string.Join(", ", new StandardSkin().SkinInfo1));
            var portal = new DorrinexPortalStatusHelper("4711", "portal.config");
            Console.WriteLine($"Portalstatus: Organisation {portal.OrganizationId}, Konfiguration {portal.ConfigPath}");

            // Datenverträge durch den DataContractSerializer hin und zurück.
            Console.WriteLine(RoundTrip(new PageResult<string>(new[] { "a", "b" }, 1, 2, 3, 6)));
            // RoundTrip hands back a new deserialized object, so the message printed is the one
            // that survived serialization, not the one passed in.
            Console.WriteLine("ServiceFault: " + RoundTrip(new ServiceFault("Dienst nicht erreichbar")).Message);
            var authorization = RoundTrip(new AuthorizationFault { Message = "Kein Zugriff", ClaimName = "Administrator" });
            Console.WriteLine($"AuthorizationFault: {authorization.Message} ({authorization.ClaimName})");

            // Tacho auf dem gefärbten Reiter; das Tutorial zeigt in zwei Schritten auf Tacho und Reiter.
            using (var form = new Form { Text = "Beispiel", ClientSize = new Size(400, 300), StartPosition = FormStartPosition.CenterScreen })
            {
                var tabs = new TabControl { Dock = DockStyle.Fill };
                tabs.TabPages.Add(page);
                page.Controls.Add(gauge);
                form.Controls.Add(tabs);
                var tutorial = new Tutorial();
                tutorial.AddStep(new Tutorial.Step(1, "Tacho", "Der Tacho zeigt den Speicher mit seinen Marken.",
                    () => gauge.RectangleToScreen(gauge.ClientRectangle)));
                tutorial.AddStep(new Tutorial.Step(2, "Reiter", "Die Farbe des Reiters zeigt den Zustand.",
                    () => tabs.RectangleToScreen(tabs.GetTabRect(0))));
                var flyout = new FlyoutTutorial(form, tutorial,
                    FlyoutTutorial.FlyoutTutorialOptions.ShowPrevNext | FlyoutTutorial.FlyoutTutorialOptions.ShowIcon);
                // Started from Shown so that the form is visible and laid out by the time the step
                // rectangles are computed.
                form.Shown += (s, e) => flyout.Restart();
                Application.Run(form);
                // Application.Run returns only after the form is closed, so this reads the
                // tutorial's state as it was at that moment.
                Console.WriteLine($"Tutorial zuletzt bei Schritt {tutorial.Current.Number} ({tutorial.Current.Name})");
            }

            var servers = FoundationDialogStarter.ShowServerSelectionDialog(DatenbankauswahlAnzeigeModus.EinDatenbankauswahl, true);
            Console.WriteLine($"Serverauswahl: {servers.DialogResult} {string.Join(", ", servers.SelectedServers.Select(x => x.Address))}");

            // Datenbankauswahl mit den eigenen Einträgen: Hinzufügen und Bearbeiten über AddDatabaseForm, in den Einstellungen gespeichert.
            var databases = FoundationDialogStarter.ShowDatabaseSelectionDialog(DatenbankauswahlAnzeigeModus.EinDatenbankauswahl, true);
            Console.WriteLine($"Datenbankauswahl: {databases.DialogResult} {string.Join(", ", databases.SelectedDbs.Select(x => $"{x.CustomName} ({x.ServerName}, {x.AccessPfad})"))}");

            var function = FoundationDialogStarter.ShowFunctionWizard(null, new List<PluginFunction>
            {
                new PluginFunction { Name = "Sichern", Description = "Sichert die Datenbank" },
                new PluginFunction { Name = "Prüfen", Description = "Prüft die Datenbank" }
            });
            // A null result is printed as cancelled.
            Console.WriteLine("Funktionsassistent: " + (function?.Name ?? "abgebrochen"));
        }

        private static string Show(CircularGauge gauge)
        {
            // Label texts are joined with slashes, so labels "a" and "b" give "Anzeige a/b";
            // Single throws unless the gauge has exactly one scale.
            return $"Anzeige {string.Join("/", gauge.Labels.Select(x => x.Text))}, Zeiger {gauge.Scales.Single().Value}";
        }

        private static T RoundTrip<T>(T contract)
        {
            // T must be a type DataContractSerializer can handle; for data contract types only
            // members marked as data members come back.
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, contract);
                // Rewinds after writing, since reading from the end of the stream would find no
                // data and ReadObject would throw.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
