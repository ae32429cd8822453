/*
 * Snapshot of a log file's name, full path, creation time and last-write time, copied once from a
 * FileInfo; later changes to the file are not reflected here.
 */
using System;

namespace Dorrinex.EnterpriseManager.Foundation.LogManager
{
  /// <summary>
  /// Eine Protokolldatei.
  /// </summary>
  public class LogfileInfo
  {
    public string Name { get; private set; }
    public string FullName { get; private set; }
    public DateTime CreateDate { get; private set; }
    public DateTime ModificationDate { get; private set; }

    public LogfileInfo(System.IO.FileInfo file)
    {
      Name = file.Name;
      FullName = file.FullName;
      CreateDate = file.CreationTime;
      ModificationDate = file.LastWriteTime;
    }
  }
}
