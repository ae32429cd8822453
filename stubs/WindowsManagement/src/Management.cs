// Stand-in for System.Management (WMI), which Mono does not implement: only the members the product calls.
// WMI here answers Win32_Process queries for this machine from its process list (Terminate ends one);
// this machine has no Windows services, so Win32_Service is empty; another host is unreachable
// (COMException "RPC server unavailable", as Windows answers for a host that can't be reached).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ConnectionOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>A namespace path such as \\host\root\cimv2.</summary>
    public class ManagementScope
    {
        private readonly string _path;

        public ManagementScope(string path) : this(path, null) { }

        /// <summary>
        /// The options are ignored in this stub, so no user name or password is checked. Real WMI
        /// uses them to log on to a remote host.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options)
        {
            _path = path;
        }

        /// <summary>Throws for another host, which is unreachable here.</summary>
        public void Connect()
        {
            var match = Regex.Match(_path ?? "", @"^\\\\([^\\]+)\\");
            string host = match.Success ? match.Groups[1].Value : ".";
            if (!IsThisMachine(host))
                throw new COMException("Der RPC-Server ist nicht verfügbar. (Ausnahme von HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
        }

        internal static bool IsThisMachine(string host)
        {
            return new[] { ".", "localhost", "127.0.0.1", Environment.MachineName, Dns.GetHostName() }
                .Any(name => string.Equals(name, host, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; }
    }

    public class PropertyData
    {
        public PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> _values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            _values = values;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(_values[propertyName]); }
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(Process process)
        {
            string name = process.ProcessName;
            // Windows names a process by its file, e.g. "dorrinex.exe".
            _values["Name"] = name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? name : name + ".exe";
            _values["ProcessId"] = (uint)process.Id;
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(_values); }
        }

        public object this[string propertyName]
        {
            // A property name that isn't held gives KeyNotFoundException here, where
            // System.Management throws ManagementException (Not found). Only Name and ProcessId
            // are held, unlike the many properties of a real Win32_Process.
            get { return _values[propertyName]; }
        }

        public object GetPropertyValue(string propertyName)
        {
            return _values[propertyName];
        }

        /// <summary>Terminate ends the process; returns 0 on success as WMI does.</summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            if (!string.Equals(methodName, "Terminate", StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Ungültige Methode " + methodName);
            Process.GetProcessById((int)(uint)_values["ProcessId"]).Kill();
            return 0u;
        }

        public void Dispose() { }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public int Count
        {
            get { return _objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public void Dispose() { }

        /// <summary>Instances of a class on this machine: processes for Win32_Process, none otherwise.</summary>
        internal static ManagementObjectCollection Query(string className, string propertyName, string value, bool prefix)
        {
            var objects = new List<ManagementObject>();
            if (string.Equals(className, "Win32_Process", StringComparison.OrdinalIgnoreCase))
            {
                foreach (Process process in Process.GetProcesses())
                {
                    ManagementObject mo;
                    try { mo = new ManagementObject(process); }
                    catch (InvalidOperationException) { continue; } // ended meanwhile
                    if (propertyName == null || Matches(mo.GetPropertyValue(propertyName), value, prefix))
                        objects.Add(mo);
                }
            }
            return new ManagementObjectCollection(objects);
        }

        private static bool Matches(object actual, string value, bool prefix)
        {
            string text = Convert.ToString(actual);
            return prefix ? text.StartsWith(value, StringComparison.OrdinalIgnoreCase) : string.Equals(text, value, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>Runs "SELECT * FROM class [WHERE prop = 'value' | prop LIKE 'prefix%']".</summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly ManagementScope _scope;
        private readonly ObjectQuery _query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            _scope = scope;
            _query = query;
        }

        public ManagementObjectCollection Get()
        {
            _scope.Connect();
            var match = Regex.Match(_query.QueryString,
                @"^\s*select\s+\*\s+from\s+(\w+)(?:\s+where\s+(\w+)\s*(=|like)\s*'((?:[^'\\]|\\.)*)')?\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new ManagementException("Ungültige Abfrage");
            string value = Regex.Replace(match.Groups[4].Value, @"\\(.)", "$1");
            bool prefix = match.Groups[3].Value.Equals("like", StringComparison.OrdinalIgnoreCase);
            if (prefix)
                value = value.TrimEnd('%');
            return ManagementObjectCollection.Query(match.Groups[1].Value, match.Groups[2].Success ? match.Groups[2].Value : null, value, prefix);
        }

        public void Dispose() { }
    }

    /// <summary>A class of this machine, e.g. new ManagementClass("Win32_Service").</summary>
    public class ManagementClass : IDisposable
    {
        private readonly string _className;

        public ManagementClass(string path)
        {
            _className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return ManagementObjectCollection.Query(_className, null, null, false);
        }

        public void Dispose() { }
    }
}
