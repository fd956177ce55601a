// Stand-in for the mod loader (BepInEx, BepInEx.Configuration, BepInEx.Logging): the members the
// plug-ins call, and a loader that starts them as the game's start does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;
using BepInEx.Logging;

namespace BepInEx
{
    public static class Paths
    {
        public static string BepInExRootPath { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }
        public string Name { get; }

        /// <summary>
        /// Version is dropped here, unlike BepInEx, which keeps it on the attribute.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInProcess : Attribute
    {
        public string ProcessName { get; }

        public BepInProcess(string ProcessName)
        {
            this.ProcessName = ProcessName;
        }
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected ManualLogSource Logger { get; }
        public ConfigFile Config { get; }

        protected BaseUnityPlugin()
        {
            var info = GetType().GetCustomAttribute<BepInPlugin>();
            Logger = new ManualLogSource(info.Name);
            Config = new ConfigFile(Path.Combine(Paths.BepInExRootPath, "config", info.GUID + ".cfg"));
        }
    }

    public static class PluginLoader
    {
        /// <summary>
        /// Loads every .dll under root/plugins, creates each plug-in in them and calls its Awake.
        /// Each file gets an assembly of its own, so a plug-in loaded from another root starts anew.
        /// </summary>
        public static List<BaseUnityPlugin> LoadPlugins(string root)
        {
            Paths.BepInExRootPath = root;
            var plugins = new List<BaseUnityPlugin>();
            var files = Directory.GetFiles(Path.Combine(root, "plugins"), "*.dll", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (var file in files)
            {
                // Every plug-in type found is created, with no check of BepInProcess, duplicate
                // GUIDs or dependencies, unlike the BepInEx chainloader; Awake is called by
                // reflection right after the constructor.
                foreach (var type in Assembly.LoadFile(Path.GetFullPath(file)).GetTypes().Where(t => t.IsSubclassOf(typeof(BaseUnityPlugin)) && !t.IsAbstract))
                {
                    var plugin = (BaseUnityPlugin)Activator.CreateInstance(type);
                    type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(plugin, null);
                    plugins.Add(plugin);
                }
            }
            return plugins;
        }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public string SourceName { get; }

        public ManualLogSource(string sourceName)
        {
            SourceName = sourceName;
        }

        public void LogInfo(object data)
        {
            Console.WriteLine($"[Info   :{SourceName}] {data}");
        }

        public void LogError(object data)
        {
            Console.WriteLine($"[Error  :{SourceName}] {data}");
        }
    }
}

namespace BepInEx.Configuration
{
    public abstract class ConfigEntryBase
    {
        public string Section { get; internal set; }
        public string Key { get; internal set; }
        public string Description { get; internal set; }
        internal abstract object BoxedValue { get; }
    }

    public class ConfigEntry<T> : ConfigEntryBase
    {
        /// <summary>
        /// Setting Value does not save the file here, unlike BepInEx, whose entries save on change.
        /// </summary>
        public T Value { get; set; }
        internal override object BoxedValue => Value;
    }

    /// <summary>
    /// A settings file of "[Section]" headers and "Key = Value" lines; "#" starts a comment.
    /// </summary>
    public class ConfigFile
    {
        private readonly string path;
        private readonly Dictionary<string, string> written = new Dictionary<string, string>();
        private readonly List<ConfigEntryBase> entries = new List<ConfigEntryBase>();

        public ConfigFile(string path)
        {
            this.path = path;
            if (!File.Exists(path)) return;
            var section = "";
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()))
            {
                if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2);
                else if (!line.StartsWith("#") && line.Contains('='))
                {
                    var parts = line.Split('=', 2);
                    written[section + "\n" + parts[0].Trim()] = parts[1].Trim();
                }
            }
        }

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            // A key already bound with another type gives null from the cast and then a second
            // entry here, unlike BepInEx, which throws.
            var entry = entries.FirstOrDefault(e => e.Section == section && e.Key == key) as ConfigEntry<T>;
            if (entry != null) return entry;
            entry = new ConfigEntry<T> { Section = section, Key = key, Description = description, Value = defaultValue };
            if (written.TryGetValue(section + "\n" + key, out var text))
                entry.Value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            entries.Add(entry);
            Save();
            return entry;
        }

        private void Save()
        {
            var lines = new List<string>();
            foreach (var group in entries.GroupBy(e => e.Section))
            {
                lines.Add($"[{group.Key}]");
                lines.Add("");
                foreach (var entry in group)
                {
                    lines.Add($"# {entry.Description}");
                    lines.Add($"{entry.Key} = {Convert.ToString(entry.BoxedValue, CultureInfo.InvariantCulture)}");
                    lines.Add("");
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }
    }
}
