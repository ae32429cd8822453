/*
 * Buffers lines in memory and on Save appends them as UTF-8 to the file and, with the Mail flag,
 * sends them by SMTP, then empties the buffer so each Save only carries the lines since the
 * previous one. With File each line is prefixed by the current time in TimeFormat and a tab, which
 * LogfileReader uses to split entries. Save, Clear and Delete report failures as ErrorInfo instead
 * of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using Dorrinex.EnterpriseManager.Foundation.Framework;

namespace Dorrinex.EnterpriseManager.Foundation.LogManager
{
  /// <summary>
  /// Sammelt Zeilen und schreibt sie beim Speichern in die Protokolldatei (Typ File mit Zeitstempel je Zeile,
  /// RawFile unverändert); enthält der Typ Mail, wird der Text beim Speichern per SMTP mit den E-Mail-Einstellungen versandt.
  /// </summary>
  public class LogfileWriter : ILogfileWriter
  {
    /// <summary>
    /// Shared with LogfileReader, which recognizes an entry by this exact format and its length;
    /// changing it means existing files no longer parse as timestamped entries.
    /// </summary>
    internal const string TimeFormat = "dd.MM.yyyy HH:mm:ss";

    /// <summary>
    /// null when no file could be set up; Save then skips the file and Clear and Delete leave the
    /// disk alone.
    /// </summary>
    readonly string _fileName;
    readonly string _name;
    readonly LogfileType _type;
    readonly EMailConfig _mailConfig;
    readonly StringBuilder _text = new StringBuilder();

    public bool AllowDelete { get; private set; }

    internal LogfileWriter(string fileName, string name, LogfileType type, bool allowDelete, EMailConfig mailConfig)
    {
      _fileName = fileName;
      _name = name;
      _type = type;
      AllowDelete = allowDelete;
      _mailConfig = mailConfig;
    }

    public ErrorInfo WriteLine(string text)
    {
      // RawFile wins when both flags are set; with File a line reads like "dd.MM.yyyy HH:mm:ss", a
      // tab, then the text.
      if (_type.HasFlag(LogfileType.RawFile))
      {
        _text.AppendLine(text);
      }
      else
      {
        _text.Append(DateTime.Now.ToString(TimeFormat)).Append('\t').AppendLine(text);
      }
      return null;
    }

    public ErrorInfo Save()
    {
      return Save(null);
    }

    public ErrorInfo Save(ResultInfo result)
    {
      // The result message becomes the last line, formatted like any other, before the buffer is
      // taken.
      if (result != null && !string.IsNullOrEmpty(result.Message))
      {
        WriteLine(result.Message);
      }
      string text = _text.ToString();
      // The buffer is emptied before writing, so lines of a failed write or send are not kept for
      // the next Save.
      _text.Clear();
      ErrorInfo errorInfo = null;
      // A Mail-only type skips the file.
      if (_fileName != null && (_type & (LogfileType.File | LogfileType.RawFile)) != 0)
      {
        try
        {
          File.AppendAllText(_fileName, text, Encoding.UTF8);
        }
        catch (Exception e)
        {
          errorInfo = new ErrorInfo("Das Protokoll \"" + _fileName + "\" konnte nicht gespeichert werden: " + e.Message, "Protokoll", ErrorInfo.ErrorType.Exception);
        }
      }
      if (_type.HasFlag(LogfileType.Mail))
      {
        // Example: name Backup with an error result gives the subject "EMT: Backup - mit Fehlern";
        // for a rooted path only the file name without extension is used.
        string subject = "EMT: " + Path.GetFileNameWithoutExtension(_name);
        if (result != null && result.Level == ResultInfo.ErrorLevel.Error) subject += " - mit Fehlern";
        else if (result != null && result.Level == ResultInfo.ErrorLevel.Warning) subject += " - mit Warnungen";
        try
        {
          SendMail(subject, text);
        }
        catch (Exception e)
        {
          // The inner exception's message is preferred when there is one; if the file write
          // already failed, this message is added to the same ErrorInfo.
          string message = "Die E-Mail konnte nicht versendet werden: " + (e.InnerException ?? e).Message;
          if (errorInfo == null) errorInfo = new ErrorInfo(message, "E-Mail", ErrorInfo.ErrorType.Exception);
          else errorInfo.AddMsg(message);
        }
      }
      return errorInfo;
    }

    void SendMail(string subject, string body)
    {
      // Message and client are disposed after Send whether or not it throws; any exception goes
      // back to Save.
      using (var message = new MailMessage())
      using (var client = new SmtpClient(_mailConfig.Host, _mailConfig.Port))
      {
        message.From = new MailAddress(_mailConfig.Sender);
        // Recipients are separated by semicolons; line breaks are removed, blanks trimmed and
        // empty parts skipped, so "a@x; b@y;" plus a line break gives two recipients.
        foreach (string recipient in _mailConfig.Recipients.Split(';').Select(x => x.Replace("\r", "").Replace("\n", "").Trim()).Where(x => x.Length > 0))
        {
          message.To.Add(recipient);
        }
        message.Subject = subject;
        message.Body = body;
        message.BodyEncoding = Encoding.UTF8;
        message.SubjectEncoding = Encoding.UTF8;
        if (!string.IsNullOrWhiteSpace(_mailConfig.Headers))
        {
          // The trimmed Headers setting is sent as the value of this fixed header.
          message.Headers.Add("X-SES-CONFIGURATION-SET", _mailConfig.Headers.Trim());
        }
        client.EnableSsl = _mailConfig.Tls;
        // Spa uses the process's default credentials; otherwise a user name sets explicit
        // credentials, and with neither the mail is sent without authentication.
        if (_mailConfig.Spa)
        {
          client.UseDefaultCredentials = true;
        }
        else if (!string.IsNullOrEmpty(_mailConfig.UserName))
        {
          client.Credentials = new NetworkCredential(_mailConfig.UserName, _mailConfig.GetDecryptedPassword());
        }
        client.Send(message);
      }
    }

    public ErrorInfo Clear()
    {
      // Buffered lines are dropped too; an existing file is emptied but kept, a missing one is not
      // created.
      _text.Clear();
      try
      {
        if (_fileName != null && File.Exists(_fileName))
        {
          File.WriteAllText(_fileName, "");
        }
        return null;
      }
      catch (Exception e)
      {
        return new ErrorInfo("Das Protokoll \"" + _fileName + "\" konnte nicht geleert werden: " + e.Message, "Protokoll leeren", ErrorInfo.ErrorType.Exception);
      }
    }

    public ErrorInfo Delete()
    {
      // Checked before any file access, so server protocol writers never touch the file here.
      if (!AllowDelete)
      {
        return new ErrorInfo("Das Protokoll \"" + _fileName + "\" darf nicht gelöscht werden.", "Protokoll löschen", ErrorInfo.ErrorType.Warning);
      }
      try
      {
        if (_fileName != null)
        {
          File.Delete(_fileName);
        }
        return null;
      }
      catch (Exception e)
      {
        return new ErrorInfo("Das Protokoll \"" + _fileName + "\" konnte nicht gelöscht werden: " + e.Message, "Protokoll löschen", ErrorInfo.ErrorType.Exception);
      }
    }
  }
}
