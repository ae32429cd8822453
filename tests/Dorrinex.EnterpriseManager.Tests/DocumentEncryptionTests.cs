/*
 * Drives the document-encryption page over report folders under reports\portal in temp
 * installations. Clicks start a BackgroundWorker, and Click waits for the run to end by polling
 * the check button's Enabled state. Meanwhile it runs whatever the worker posted through
 * QueuedContext, so completion handlers execute on the test thread. Results are read from the
 * page's grid as sorted row strings and from the files on disk. One test encrypts and decrypts a
 * full round trip; the other makes one client folder unreadable and expects an error row while the
 * other client is still counted.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Plugins.DocumentEncryption;
using Xunit;
using EmtApp = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Tests
{
    [Collection("Application")]
    public class DocumentEncryptionTests
    {
        /// <summary>
        /// Every report file gets this fixed time, so the encrypted files can be checked for
        /// keeping it.
        /// </summary>
        private static readonly DateTime Written = new DateTime(2020, 1, 2, 3, 4, 5);

        private static string PathOf(string root, string relativePath)
        {
            return Path.Combine(root, relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>An installation (the current one) with the given report files, each holding its own name.</summary>
        private static string NewInstallation(params string[] reportFiles)
        {
            var inst = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            foreach (var file in reportFiles.Select(f => PathOf(inst, f)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, file);
                File.SetLastWriteTime(file, Written);
            }
            EmtApp.Instance.SetCurrentConfiguration("DocumentEncryptionTests", inst, inst);
            return inst;
        }

        /// <summary>The page as the host opens it, with its category chosen.</summary>
        private static Control OpenPage(DocumentEncryption plugin)
        {
            var page = plugin.CreateUserControl();
            plugin.Initialize();
            // The page has exactly one CheckEdit, the category, and it must be ticked before any
            // run.
            All(page).OfType<CheckEdit>().Single().Checked = true;
            return page;
        }

        private static Control[] All(Control control)
        {
            // Depth-first list of every nested control, each parent before its children.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }

        /// <summary>
        /// Takes what the BackgroundWorker posts, so that Click runs it on the test thread (Mono's WinForms context
        /// posts to the thread that made it first, another test's thread in a whole test run).
        /// </summary>
        private class QueuedContext : SynchronizationContext
        {
            public readonly ConcurrentQueue<Action> Posted = new ConcurrentQueue<Action>();

            /// <summary>
            /// Only Post is queued; the queue is drained by Click's loop.
            /// </summary>
            public override void Post(SendOrPostCallback callback, object state) => Posted.Enqueue(() => callback(state));
        }

        /// <summary>Clicks a button and waits until the BackgroundWorker's run has ended.</summary>
        private static void Click(Control page, string button, Action whileBusy = null)
        {
            // This button is disabled while a run is busy and enabled once it ends, which the loop
            // below polls for.
            var check = (SimpleButton)page.Controls.Find("simpleButtonCheck", true).Single();
            var context = new QueuedContext();
            var previous = SynchronizationContext.Current;
            // The context is installed only around the click, so the worker started there captures
            // the queue.
            SynchronizationContext.SetSynchronizationContext(context);
            ((SimpleButton)page.Controls.Find(button, true).Single()).PerformClick();
            SynchronizationContext.SetSynchronizationContext(previous);
            // The worker's completion is still queued here, so whileBusy sees the page busy.
            whileBusy?.Invoke();
            var end = DateTime.Now.AddSeconds(20);
            while (!check.Enabled && DateTime.Now < end)
            {
                // Runs posted callbacks in order on this thread before pumping WinForms messages.
                while (context.Posted.TryDequeue(out var posted))
                    posted();
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(check.Enabled);
        }

        /// <summary>The grid's rows as shown, sorted: the filled cells of each row.</summary>
        private static string[] Rows(Control page)
        {
            var grid = page.Controls.Find("gridControlCategories", true).Single().Controls.OfType<DataGridView>().Single();
            // Each row becomes its non-empty cells joined by spaces; sorting makes the comparison
            // independent of grid order.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>()
                .Select(c => c.Value as string).Where(v => !string.IsNullOrEmpty(v)))).OrderBy(r => r).ToArray();
        }

        [Fact]
        public void Page_ScansTheClientReportFolders_EncryptsKeepingTimestamps_DecryptsToTheSameBytes()
        {
            var files = new[] { "reports\\portal\\1\\reports\\a.pdf", "reports\\portal\\1\\reports\\2024\\b.pdf", "reports\\portal\\12\\reports\\c.pdf" };
            // d.pdf sits under vorlagen rather than a numbered client folder and is expected to
            // stay untouched.
            var inst = NewInstallation(files.Concat(new[] { "reports\\portal\\vorlagen\\reports\\d.pdf" }).ToArray());
            var plugin = new DocumentEncryption();
            var page = OpenPage(plugin);

            // Verschlüsseln on the freshly opened page, without Prüfen first
            string category = "DORRINEX OneClick PDF-Auswertungen", one = Path.Combine("1", "reports"), twelve = Path.Combine("12", "reports");
            // Closing is refused while the run is busy.
            Click(page, "simpleButtonEncrypt", () => Assert.False(plugin.TryDestroyUserControl()));
            // In the row for client 1, the numbers are 2 files, 2 encrypted and 0 not encrypted;
            // the category row sums 2 + 1 = 3.
            Assert.Equal(new[] { one + " 2 2 0", twelve + " 1 1 0", category + " 3 3 0" }, Rows(page));
            foreach (var file in files.Select(f => PathOf(inst, f)))
            {
                Assert.False(File.Exists(file));
                // Each encrypted file takes the .lck name, and its content no longer equals the
                // plain text.
                Assert.NotEqual(file, File.ReadAllText(file + ".lck"));
                Assert.Equal(Written, File.GetLastWriteTime(file + ".lck"));
            }
            Assert.True(File.Exists(PathOf(inst, "reports\\portal\\vorlagen\\reports\\d.pdf")));

            // and Entschlüsseln after coming back to the page
            Assert.True(plugin.TryDestroyUserControl());
            // A fresh page, as after navigating back to it.
            page = OpenPage(plugin);
            Click(page, "simpleButtonDecrypt");
            Assert.Equal(new[] { one + " 2 0 2", twelve + " 1 0 1", category + " 3 0 3" }, Rows(page));
            Assert.All(files.Select(f => PathOf(inst, f)), file => Assert.Equal(file, File.ReadAllText(file)));
            // Four files remain: three decrypted reports plus d.pdf, with no .lck file left over.
            Assert.Equal(4, Directory.GetFiles(inst, "*", SearchOption.AllDirectories).Length);

            Assert.True(plugin.TryDestroyUserControl());
            Directory.Delete(inst, true);
        }

        [Fact]
        public void Scan_AFolderThatCannotBeRead_BecomesAnErrorRowInErrorForm_TheOtherClientsAreCounted()
        {
            var inst = NewInstallation("reports\\portal\\1\\reports\\a.pdf");
            // Too deep to be read: its path is longer than the system allows (built by renames of short paths).
            var deep = PathOf(inst, "reports\\portal\\2\\reports\\tief");
            Directory.CreateDirectory(deep);
            // Each pass moves the folder into a new 250-character child of the same path; after 20
            // passes the path exceeds 20 × 251 characters.
            for (var i = 0; i < 20; i++)
            {
                Directory.Move(deep, deep + "_");
                Directory.CreateDirectory(deep);
                Directory.Move(deep + "_", Path.Combine(deep, new string('x', 250)));
            }
            var plugin = new DocumentEncryption();
            var page = OpenPage(plugin);

            // The check is expected to raise exactly one dialog, "Fehler".
            Assert.Equal(new[] { "Fehler" }, ModalDialogCloser.Run(() => Click(page, "simpleButtonCheck")));
            // Client 2 gets no row, while client 1's single unencrypted file is still counted.
            Assert.Equal(new[] { Path.Combine("1", "reports") + " 1 0 1", "DORRINEX OneClick PDF-Auswertungen 1 0 1" }, Rows(page));
            var error = EncryptionBO.Instance.ErrMessages.Single();
            Assert.Equal(ErrorMessage.ErrorType.Ordner, error.ErrType);
            // The error names the client's reports folder, not the deep path.
            Assert.Equal(PathOf(inst, "reports\\portal\\2\\reports"), error.Source);
            Assert.True(plugin.TryDestroyUserControl());

            // The deep path is unwound one level at a time by moving each child up and replacing
            // its parent, so the final Delete only meets short paths.
            for (var child = Directory.GetDirectories(deep).FirstOrDefault(); child != null; child = Directory.GetDirectories(deep).FirstOrDefault())
            {
                Directory.Move(child, deep + "_");
                Directory.Delete(deep);
                Directory.Move(deep + "_", deep);
            }
            Directory.Delete(inst, true);
        }
    }
}
