/*
 * Keeps one plug-in's named settings in memory and stores them as XML in a per-plug-in file under
 * the application's settings folder. The constructor reads any existing file into PluginSetting
 * objects. The indexer and Add work on that in-memory list, and Save rewrites the whole file from
 * it. Type is written as the enum name, which is the form the constructor parses back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Dorrinex.EnterpriseManager.Foundation.Plugin
{
  public enum PluginSettingType
  {
    Value,
    List
  }

  /// <summary>
  /// Eine Einstellung eines Plug-ins: ein Name mit einem Wert oder (List) einer Liste von Werten.
  /// </summary>
  public class PluginSetting
  {
    readonly List<string> _values = new List<string>();

    internal PluginSettingType Type { get; private set; }
    internal string Name { get; private set; }

    public PluginSetting(PluginSettingType type, string name, IEnumerable<string> values)
    {
      Type = type;
      Name = name;
      AddValueRange(values);
    }

    public List<string> GetValues()
    {
      // Returns a copy, so changing the returned list leaves the setting unchanged; to replace the
      // values, call ClearValues and then AddValueRange.
      return new List<string>(_values);
    }

    public void ClearValues()
    {
      _values.Clear();
    }

    public void AddValueRange(IEnumerable<string> values)
    {
      // A null sequence adds nothing; duplicate values are kept.
      if (values != null)
      {
        _values.AddRange(values);
      }
    }
  }

  /// <summary>
  /// Die Einstellungen eines Plug-ins, gespeichert in Plugins\&lt;Name&gt;.xml im Einstellungsordner des EMT
  /// und beim Erzeugen von dort geladen.
  /// </summary>
  public class PluginSettings
  {
    readonly List<PluginSetting> _settings = new List<PluginSetting>();

    internal string Name { get; private set; }

    internal string FileName
    {
      get { return Path.Combine(Path.Combine(Framework.Application.SettingsFolder, "Plugins"), Name + ".xml"); }
    }

    public PluginSettings(string name)
    {
      Name = name;
      if (File.Exists(FileName))
      {
        foreach (XElement setting in XDocument.Load(FileName).Root.Elements("Setting"))
        {
          PluginSettingType type;
          // If the attribute is missing or unparsable, TryParse leaves type at its default, which
          // is Value, the first member.
          Enum.TryParse((string)setting.Attribute("Type"), out type);
          _settings.Add(new PluginSetting(type, (string)setting.Attribute("Name"), setting.Elements("Value").Select(x => x.Value)));
        }
      }
    }

    /// <summary>
    /// Die Einstellung mit dem Namen (Groß-/Kleinschreibung beachtet) oder null.
    /// </summary>
    public PluginSetting this[string name]
    {
      // Add does not check names, so if a second setting with an existing name is added, this
      // still returns the earlier one.
      get { return _settings.FirstOrDefault(x => x.Name == name); }
    }

    public void Add(PluginSetting setting)
    {
      _settings.Add(setting);
    }

    public void Save()
    {
      // Creates the Plugins folder on the first save; the file is then overwritten in full with
      // the current list.
      Directory.CreateDirectory(Path.GetDirectoryName(FileName));
      new XDocument(new XElement("PluginSettings", new XAttribute("Name", Name),
        _settings.Select(s => new XElement("Setting", new XAttribute("Name", s.Name), new XAttribute("Type", s.Type),
          s.GetValues().Select(v => new XElement("Value", v)))))).Save(FileName);
    }
  }
}
