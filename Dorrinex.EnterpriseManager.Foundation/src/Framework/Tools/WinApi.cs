using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Dorrinex.EnterpriseManager.Foundation.Framework.Tools
{
  /// <summary>
  /// Aufrufe, die unter Windows aus kernel32/shell32 kommen. Die INI-Funktionen sind in verwaltetem Code
  /// nachgebaut und folgen den Win32-Regeln: Abschnitts- und Schlüsselnamen ohne Beachtung der Groß-/Kleinschreibung,
  /// der Vorgabewert bei fehlender Datei, fehlendem Abschnitt oder Schlüssel, ein Schlüssel null entfernt den Abschnitt,
  /// ein Wert null entfernt den Schlüssel. Die Datei wird in der Windows-ANSI-Codierung gelesen und geschrieben.
  /// </summary>
  public static partial class WinApi
  {
    static readonly Encoding _iniEncoding = Encoding.GetEncoding(28591);
    static readonly object _iniLock = new object();

    public static string GetPrivateProfileString(string section, string key, string defaultValue, string fileName)
    {
      return ReadValue(section, key, fileName) ?? defaultValue ?? "";
    }

    /// <summary>
    /// Der Wert des Schlüssels oder null, wenn Datei, Abschnitt oder Schlüssel fehlen. Wie Win32 ergibt ein fehlender
    /// Abschnittsname die Namen aller Abschnitte, ein fehlender Schlüssel die Schlüssel des Abschnitts, durch '\0' getrennt.
    /// </summary>
    static string ReadValue(string section, string key, string fileName)
    {
      lock (_iniLock)
      {
        List<string> lines = ReadIniLines(fileName);
        int start, end;
        if (lines != null && section == null)
        {
          return string.Join("\0", lines.Select(SectionName).Where(name => name != null));
        }
        if (lines != null && FindSection(lines, section, out start, out end))
        {
          if (key == null)
          {
            return string.Join("\0", lines.Skip(start + 1).Take(end - start - 1)
              .Where(line => line.IndexOf('=') > 0 && !line.TrimStart().StartsWith(";"))
              .Select(line => line.Substring(0, line.IndexOf('=')).Trim()));
          }
          int index = FindKey(lines, key, start, end);
          if (index >= 0)
          {
            string value = lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
            // Win32 entfernt ein Paar umschließender Anführungszeichen.
            if (value.Length > 1 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
            {
              value = value.Substring(1, value.Length - 2);
            }
            return value;
          }
        }
        return null;
      }
    }

    public static int GetPrivateProfileInt(string section, string key, int defaultValue, string fileName)
    {
      string value = ReadValue(section, key, fileName);
      if (value == null)
      {
        return defaultValue;
      }
      // Wie Win32: führende Ziffern zählen, ein Wert ohne Ziffern oder unter null ergibt 0.
      int i = 0;
      bool negative = value.StartsWith("-");
      if (negative) i = 1;
      long result = 0;
      for (; i < value.Length && char.IsDigit(value[i]) && result <= int.MaxValue; i++)
      {
        result = result * 10 + (value[i] - '0');
      }
      return negative || result > int.MaxValue ? 0 : (int)result;
    }

    public static bool WritePrivateProfileString(string section, string key, string value, string fileName)
    {
      if (section == null || string.IsNullOrEmpty(fileName))
      {
        return false;
      }
      lock (_iniLock)
      {
        try
        {
          List<string> lines = ReadIniLines(fileName) ?? new List<string>();
          int start, end;
          bool found = FindSection(lines, section, out start, out end);
          if (key == null)
          {
            if (found)
            {
              lines.RemoveRange(start, end - start);
            }
          }
          else if (value == null)
          {
            int index = found ? FindKey(lines, key, start, end) : -1;
            if (index >= 0)
            {
              lines.RemoveAt(index);
            }
          }
          else
          {
            string line = key + "=" + value;
            if (!found)
            {
              lines.Add("[" + section + "]");
              lines.Add(line);
            }
            else
            {
              int index = FindKey(lines, key, start, end);
              if (index >= 0)
              {
                lines[index] = line;
              }
              else
              {
                // hinter dem letzten nicht leeren Eintrag des Abschnitts anfügen
                int insert = end;
                while (insert > start + 1 && string.IsNullOrWhiteSpace(lines[insert - 1])) insert--;
                lines.Insert(insert, line);
              }
            }
          }
          // Win32 ends every line with CRLF, whatever the platform.
          File.WriteAllText(fileName, string.Concat(lines.Select(line => line + "\r\n")), _iniEncoding);
          return true;
        }
        catch (Exception)
        {
          return false;
        }
      }
    }

    static List<string> ReadIniLines(string fileName)
    {
      if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
      {
        return null;
      }
      return new List<string>(File.ReadAllLines(fileName, _iniEncoding));
    }

    /// <summary>
    /// start = Zeile der Abschnittsüberschrift, end = erste Zeile hinter dem Abschnitt.
    /// </summary>
    static bool FindSection(List<string> lines, string section, out int start, out int end)
    {
      start = end = -1;
      for (int i = 0; i < lines.Count; i++)
      {
        string name = SectionName(lines[i]);
        if (name == null) continue;
        if (start >= 0)
        {
          end = i;
          return true;
        }
        if (string.Equals(name, section.Trim(), StringComparison.OrdinalIgnoreCase))
        {
          start = i;
        }
      }
      end = lines.Count;
      return start >= 0;
    }

    static string SectionName(string line)
    {
      string trimmed = line.Trim();
      if (trimmed.StartsWith("["))
      {
        int close = trimmed.IndexOf(']');
        if (close > 0)
        {
          return trimmed.Substring(1, close - 1).Trim();
        }
      }
      return null;
    }

    static int FindKey(List<string> lines, string key, int start, int end)
    {
      for (int i = start + 1; i < end; i++)
      {
        int eq = lines[i].IndexOf('=');
        if (eq > 0 && !lines[i].TrimStart().StartsWith(";") && string.Equals(lines[i].Substring(0, eq).Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase))
        {
          return i;
        }
      }
      return -1;
    }
  }
}
