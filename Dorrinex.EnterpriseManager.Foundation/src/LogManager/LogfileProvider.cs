/*
 * Maps every content type except Unknown to a folder named after the enum value under one log
 * path, lists the plugin folders and their .log files, reads files and creates LogfileWriter and
 * LogfileReader instances for a plugin name or a rooted path. Every lookup goes through
 * LogfileDirectories, so with an empty log path the map stays empty and each method falls back: a
 * null folder list, an empty file list, a writer without a file, or no reader. The mail settings
 * are only passed on to the writers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorrinex.EnterpriseManager.Foundation.Framework;

namespace Dorrinex.EnterpriseManager.Foundation.LogManager
{
  /// <summary>
  /// Protokolle unter einem Protokollpfad: je Inhaltsart ein Ordner (Name der Inhaltsart), darin je Plug-in ein Ordner.
  /// </summary>
  public class LogfileProvider : ILogfileProvider
  {
    readonly EMailConfig _mailConfig;

    public Dictionary<LogfileContentType, string> LogfileDirectories { get; private set; }

    public LogfileProvider(string logPath, EMailConfig mailConfig)
    {
      _mailConfig = mailConfig;
      LogfileDirectories = new Dictionary<LogfileContentType, string>();
      if (!string.IsNullOrEmpty(logPath))
      {
        // Example: logPath C:\Logs gives C:\Logs\WithTimestamp, C:\Logs\ServerProtocol and
        // C:\Logs\Mail; nothing is created here, folders appear only in CreateNewLogfileWriter.
        foreach (LogfileContentType type in Enum.GetValues(typeof(LogfileContentType)))
        {
          if (type != LogfileContentType.Unknown)
          {
            LogfileDirectories[type] = Path.Combine(logPath, type.ToString());
          }
        }
      }
    }

    public LogfileType GetTypeFromContentType(LogfileContentType contentType)
    {
      // Mail logs are stored unchanged; every other content type, Unknown included, gets
      // timestamped lines.
      return contentType == LogfileContentType.Mail ? LogfileType.RawFile : LogfileType.File;
    }

    public List<string> SelectPluginLogFolders(LogfileContentType contentType)
    {
      string dir;
      // null, not an empty list, marks a missing folder, so callers can tell it apart from a
      // folder without plugin subfolders.
      if (!LogfileDirectories.TryGetValue(contentType, out dir) || !Directory.Exists(dir)) return null;
      return new DirectoryInfo(dir).GetDirectories().Select(x => x.Name).OrderBy(x => x).ToList();
    }

    public List<LogfileInfo> SelectLogfiles(string pluginName, LogfileContentType contentType)
    {
      string dir;
      // Newest write time first; equal times fall back to descending file name, which keeps the
      // timestamped names of one plugin in a stable order.
      if (!LogfileDirectories.TryGetValue(contentType, out dir) || !Directory.Exists(Path.Combine(dir, pluginName))) return new List<LogfileInfo>();
      return new DirectoryInfo(Path.Combine(dir, pluginName)).GetFiles("*.log")
        .OrderByDescending(x => x.LastWriteTime).ThenByDescending(x => x.Name).Select(x => new LogfileInfo(x)).ToList();
    }

    public string ReadLogfileContent(LogfileInfo logfile)
    {
      // A null or missing file gives an empty string; the read itself can still throw.
      if (logfile == null || !File.Exists(logfile.FullName)) return "";
      return File.ReadAllText(logfile.FullName);
    }

    public ILogfileWriter CreateNewLogfileWriter(string name, LogfileType type, ref ErrorInfo errorInfo, LogfileContentType contentType)
    {
      // Protokolle der versandten E-Mails werden immer auch versandt.
      if (contentType == LogfileContentType.Mail)
      {
        // The flag is added to the caller's type, so a File or RawFile type still writes the file
        // as well.
        type |= LogfileType.Mail;
      }
      // Server protocols are appended to by every writer, so their writers refuse Delete and can
      // only Clear.
      bool allowDelete = contentType != LogfileContentType.ServerProtocol;
      // A rooted name is file path and display name at once; no content-type folder is looked up
      // and no folder is created.
      if (Path.IsPathRooted(name))
      {
        return new LogfileWriter(name, name, type, allowDelete, _mailConfig);
      }

      string dir;
      // Reached only when the log path was empty; the writer then collects lines but never writes
      // a file, while Mail sending still works.
      if (!LogfileDirectories.TryGetValue(contentType, out dir))
      {
        errorInfo = new ErrorInfo("Für die Protokolle \"" + name + "\" ist kein Protokollpfad festgelegt.", "Protokoll", ErrorInfo.ErrorType.Warning);
        return new LogfileWriter(null, name, type, allowDelete, _mailConfig);
      }
      // For plugin Backup the file goes into folder Backup, named Backup_ plus the current time in
      // yyyyMMdd_HHmmss_fff, or always Backup.log for a server protocol.
      string folder = Path.Combine(dir, name);
      // Serverprotokolle werden fortgeschrieben, sonst gibt es je Schreiber ein neues Protokoll.
      string file = contentType == LogfileContentType.ServerProtocol
        ? Path.Combine(folder, name + ".log")
        : Path.Combine(folder, name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".log");
      try
      {
        Directory.CreateDirectory(folder);
      }
      catch (Exception e)
      {
        // Errors go only through the ref parameter, which otherwise keeps the caller's value; with
        // the file set to null the writer still collects and mails text.
        errorInfo = new ErrorInfo("Der Protokollordner \"" + folder + "\" konnte nicht angelegt werden: " + e.Message, "Protokoll", ErrorInfo.ErrorType.Exception);
        file = null;
      }
      return new LogfileWriter(file, name, type, allowDelete, _mailConfig);
    }

    public ILogfileReader CreateNewLogfileReader(string name, LogfileType type, out ErrorInfo errorInfo, LogfileContentType contentType)
    {
      errorInfo = null;
      string dir;
      // A bare plugin name becomes that plugin's folder, "Plugin\File.log" becomes one file, a
      // rooted name is used as is.
      string path = Path.IsPathRooted(name) ? name : LogfileDirectories.TryGetValue(contentType, out dir) ? Path.Combine(dir, name) : null;
      // Both a file and a folder are accepted because LogfileReader reads either.
      if (path == null || (!File.Exists(path) && !Directory.Exists(path)))
      {
        errorInfo = new ErrorInfo("Das Protokoll \"" + name + "\" wurde nicht gefunden.", "Protokoll", ErrorInfo.ErrorType.Warning);
        return null;
      }
      return new LogfileReader(path);
    }
  }
}
