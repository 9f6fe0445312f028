// Stand-in for the Windows registry (Microsoft.Win32.RegistryKey, RegistryHive, RegistryView), which
// .NET has only on Windows. Only the members this project calls are here. Compiled as source into the
// two Data projects, so it takes the place of the framework's types there.
//
// Keys and values live in the JSON file named by the environment variable SEVEN_REGISTRY (written by
// database/start.sh): one object per key, named "<Hive>\<key path>", holding name/string pairs, e.g.
//   { "LocalMachine\\<the key that Seguridad.CargarConfiguracionManagement opens>": { "login": "\u000c\u001a\u0009..." } }
// Names match without regard to case, as in the registry. A missing variable, file, key or value
// behaves like an absent key or value: OpenSubKey and GetValue return null. The view (32/64 bit) is
// ignored, and every machine name means this machine.
#pragma warning disable CS0436 // this file replaces the framework's Microsoft.Win32 registry types on purpose
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Microsoft.Win32
{
    public enum RegistryHive
    {
        LocalMachine = unchecked((int)0x80000002)
    }

    public enum RegistryView
    {
        Registry32 = 0x200
    }

    public sealed class RegistryKey
    {
        public const string FileVariable = "SEVEN_REGISTRY";

        private readonly Dictionary<string, Dictionary<string, string>> keys;

        private RegistryKey(string name, Dictionary<string, Dictionary<string, string>> keys)
        {
            Name = name;
            this.keys = keys;
        }

        /// <summary>Full path of the key, hive first (e.g. "LocalMachine\Software").</summary>
        public string Name { get; }

        public static RegistryKey OpenBaseKey(RegistryHive hKey, RegistryView view)
        {
            return new RegistryKey(hKey.ToString(), Load());
        }

        public static RegistryKey OpenRemoteBaseKey(RegistryHive hKey, string machineName)
        {
            return new RegistryKey(hKey.ToString(), Load());
        }

        /// <summary>The sub key, or null when the file holds neither it nor any key below it.</summary>
        public RegistryKey OpenSubKey(string name)
        {
            string path = Name + "\\" + (name ?? "").Trim('\\');
            foreach (string key in keys.Keys)
            {
                if (key.Equals(path, StringComparison.OrdinalIgnoreCase)
                    || key.StartsWith(path + "\\", StringComparison.OrdinalIgnoreCase))
                    return new RegistryKey(path, keys);
            }
            return null;
        }

        /// <summary>The value as stored (a string), or null when the key has no such value.</summary>
        public object GetValue(string name)
        {
            if (keys.TryGetValue(Name, out Dictionary<string, string> values)
                && values.TryGetValue(name ?? "", out string value))
                return value;
            return null;
        }

        private static Dictionary<string, Dictionary<string, string>> Load()
        {
            var result = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            string file = Environment.GetEnvironmentVariable(FileVariable);
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return result;

            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                foreach (JsonProperty key in doc.RootElement.EnumerateObject())
                {
                    var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (JsonProperty value in key.Value.EnumerateObject())
                        values[value.Name] = value.Value.ValueKind == JsonValueKind.String
                            ? value.Value.GetString() : value.Value.GetRawText();
                    result[key.Name.Trim('\\')] = values;
                }
            }
            return result;
        }
    }
}
