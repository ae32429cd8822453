using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Dorrinex.EnterpriseManager.CLI.Base
{
	/// <summary>
	/// The variables of a CDestinationManager, by name in any letter case. A value may hold other
	/// $(NAME) variables; they are resolved when it is read.
	/// </summary>
	internal class DestinationVariables
	{
		// The keys of a database section [ldb_<Name>] in tomain.ini, which are also the variable names.
		private static readonly string[] DatabaseKeys = { "ZMISDATA", "DataPath", "CMSPath", "AccessPath", "ServerPath", "ListPath", "RechPath", "DocPath", "SteuPath", "ScanPath" };

		private static readonly Regex Variable = new Regex(@"\$\(([^()]*)\)");

		private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		// Names being resolved, so that a variable inside its own value stays as written.
		private readonly HashSet<string> _resolving = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		public DestinationVariables()
		{
			_values["ZMIS"] = Foundation.Framework.Application.Instance.CurrentConfiguration?.InstallationPfad ?? "";
			_values["CONFIG"] = @"$(ZMIS)\config";
			// Without a database of its own the data lie in the installation folder.
			_values["ZMISDATA"] = "$(ZMIS)";
			_values["REPORTPORTALDIR"] = @"$(ZMISDATA)\reports";
			_values["ALLUSERSPROFILE"] = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") ?? "";
			_values["PROGRAMFILES"] = Environment.GetEnvironmentVariable("ProgramFiles") ?? "";
			_values["SYSTEMROOT"] = Environment.GetEnvironmentVariable("SystemRoot") ?? "";
			_values["USERPROFILE"] = Environment.GetEnvironmentVariable("USERPROFILE") ?? "";
			_values["WINDIR"] = Environment.GetEnvironmentVariable("windir") ?? "";
			_values["WINSYSDIR"] = Environment.SystemDirectory;
			foreach (string program in new[] { "EXCEL", "OUTLOOK", "WINWORD" })
			{
				_values[program] = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + program + ".EXE", "Path", "") as string ?? "";
			}
		}

		/// <summary>
		/// Takes the paths of the tomain.ini database whose access or server path is dbpath (both with
		/// their variables resolved). Without such a database the database variables are unknown.
		/// </summary>
		public void SetCurrentDBPath(string dbpath)
		{
			string ini = Path.Combine(_values["ZMIS"], "tomain.ini");
			string[] lines = File.Exists(ini) ? File.ReadAllLines(ini, Encoding.GetEncoding(28591)) : new string[0];
			foreach (string line in lines.Select(l => l.Trim()).Where(l => l.StartsWith("[ldb_", StringComparison.OrdinalIgnoreCase) && l.EndsWith("]")))
			{
				foreach (string key in DatabaseKeys)
				{
					_values[key] = WinApi.GetPrivateProfileString(line.Substring(1, line.Length - 2), key, "", ini);
				}
				if (_values["ZMISDATA"] == "")
				{
					_values["ZMISDATA"] = "$(ZMIS)";
				}
				if (IsSameFolder(Parse("$(AccessPath)"), Parse(dbpath)) || IsSameFolder(Parse("$(ServerPath)"), Parse(dbpath)))
				{
					return;
				}
			}
			foreach (string key in DatabaseKeys)
			{
				_values.Remove(key);
			}
			_values["ZMISDATA"] = "$(ZMIS)";
		}

		/// <summary>
		/// Replaces each known $(NAME) in text by its resolved value; unknown ones stay as written.
		/// </summary>
		public string Parse(string text)
		{
			return Variable.Replace(text, match =>
			{
				string name = match.Groups[1].Value;
				if (!_values.TryGetValue(name, out string value) || !_resolving.Add(name))
				{
					return match.Value;
				}
				try
				{
					return Parse(value);
				}
				finally
				{
					_resolving.Remove(name);
				}
			});
		}

		// The same folder whichever separator each path is written with.
		private static bool IsSameFolder(string path, string dbpath)
		{
			Func<string, string> folder = p => p.Replace('\\', '/').TrimEnd('/');
			return path != "" && string.Equals(folder(path), folder(dbpath), StringComparison.OrdinalIgnoreCase);
		}
	}
}
