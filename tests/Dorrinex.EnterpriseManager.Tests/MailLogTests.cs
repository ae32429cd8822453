/*
 * Runs python3 aiosmtpd on a free loopback port as a local SMTP server whose Mailbox handler
 * stores each mail in a maildir. The test then checks that a writer of type File | Mail sends its
 * lines by mail when saved and also writes them to its log file. SmtpTestServer picks the port,
 * waits until it accepts connections, reads the mails back from the maildir's new folder, decoding
 * base64 bodies, and kills the process on Dispose. A later save against a port where nothing
 * listens must return an error rather than throw.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.LogManager;
using Xunit;

namespace Dorrinex.EnterpriseManager.Tests
{
  /// <summary>
  /// Debian's python3-aiosmtpd on 127.0.0.1 as the mail server, saving every mail into a maildir.
  /// </summary>
  public sealed class SmtpTestServer : IDisposable
  {
    readonly Process _process;
    public int Port { get; private set; }
    public string Maildir { get; private set; }

    public SmtpTestServer()
    {
      // Port 0 lets the system choose a free port; the listener is stopped right away so aiosmtpd
      // can bind that port.
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      Port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      Maildir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      // The absolute interpreter path is used when it exists, otherwise python3 is looked up on
      // PATH.
      string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
      _process = Process.Start(new ProcessStartInfo(python, $"-m aiosmtpd -n -l 127.0.0.1:{Port} -c aiosmtpd.handlers.Mailbox {Maildir}") { UseShellExecute = false });
      // Up to 100 connection attempts 100 ms apart, about 10 s; the first one that connects ends
      // the constructor.
      for (int i = 0; i < 100; i++)
      {
        try { using (new TcpClient("127.0.0.1", Port)) return; }
        catch (SocketException) { Thread.Sleep(100); }
      }
      throw new InvalidOperationException("aiosmtpd did not start");
    }

    /// <summary>The received mails (headers and base64 body decoded), waiting up to 10 s for the first.</summary>
    public string[] Mails()
    {
      string dir = Path.Combine(Maildir, "new");
      // Waits at most 100 × 100 ms and stops as soon as any file is in new, so the result may hold
      // only the first mail.
      for (int i = 0; i < 100 && !(Directory.Exists(dir) && Directory.GetFiles(dir).Any()); i++) Thread.Sleep(100);
      return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(File.ReadAllText).Select(Decode).ToArray() : new string[0];
    }

    static string Decode(string mail)
    {
      // The first blank line ends the headers; only a header block naming base64 gets its body
      // decoded, as UTF-8.
      int split = mail.IndexOf("\n\n");
      if (split < 0 || !mail.Substring(0, split).Contains("Content-Transfer-Encoding: base64")) return mail;
      // split + 2 keeps the headers and the blank line in front of the decoded body.
      return mail.Substring(0, split + 2) + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(split + 2).Trim()));
    }

    public void Dispose()
    {
      if (!_process.HasExited) _process.Kill();
      _process.Dispose();
    }
  }

  public class MailLogTests
  {
    [Fact]
    public void MailWriterSendsItsTextWhenSaved()
    {
      using (var server = new SmtpTestServer())
      {
        // The recipients are separated by a semicolon followed by a line break and a space; the
        // second address must still appear in the mail.
        var mail = new EMailConfig { Host = "127.0.0.1", Port = server.Port, Sender = "emt@example.org", Recipients = "admin@example.org;\r\n zweiter@example.org" };
        var provider = new LogfileProvider(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), mail);
        ErrorInfo error = null;
        ILogfileWriter writer = provider.CreateNewLogfileWriter("Datenumzug", LogfileType.File | LogfileType.Mail, ref error, LogfileContentType.WithTimestamp);
        writer.WriteLine("Kopiervorgang abgeschlossen");
        // ErrorLevel.Error turns into the subject suffix "mit Fehlern" checked below.
        Assert.Null(writer.Save(new ResultInfo("", "", ResultInfo.ErrorLevel.Error, 0)));

        // Two recipients still give a single stored mail.
        string received = Assert.Single(server.Mails());
        Assert.Contains("Subject: EMT: Datenumzug - mit Fehlern", received);
        Assert.Contains("zweiter@example.org", received);
        Assert.Contains("Kopiervorgang abgeschlossen", received);
        // the log file holds the same line
        Assert.Contains("Kopiervorgang abgeschlossen", File.ReadAllText(provider.SelectLogfiles("Datenumzug", LogfileContentType.WithTimestamp).Single().FullName));

        // an unreachable server is reported, not thrown
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        // This port was free a moment ago and nothing listens on it now; the test relies on the
        // existing writer seeing the changed Port on this same config object.
        mail.Port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        writer.WriteLine("x");
        // The failed send comes back as a non-null ErrorInfo from Save.
        Assert.NotNull(writer.Save());
      }
    }
  }
}
