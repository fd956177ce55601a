using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using BepInEx;
using Xunit;

/// <summary>
/// Harmony patches are process-wide, so every test shares one loaded pair of plug-ins: a loader
/// root holding both plug-ins, their bundles and an RTLC.cfg written before the start.
/// </summary>
public class GameFixture
{
    public static readonly byte[] MainImage = { 1, 2, 3 };
    public static readonly byte[] ModsImage = { 4, 5, 6 };

    public List<BaseUnityPlugin> Plugins { get; }

    public GameFixture()
    {
        var root = NewRoot();
        WriteBundle(root, "rtlc.main", "MainSign", MainImage);
        WriteBundle(root, "rtlc.mods", "ModsSign", ModsImage);
        Directory.CreateDirectory(Path.Combine(root, "config"));
        File.WriteAllText(Path.Combine(root, "config", "RTLC.cfg"), "[Дополнительно]\n24-часовой формат = false\n");
        Plugins = PluginLoader.LoadPlugins(root);

        // The game's network manager is there from the start, and its first terminal wakes with
        // its special nodes.
        new GameNetworkManager();
        var terminal = new Terminal();
        terminal.terminalNodes.specialNodes.Add(new TerminalNode { name = "CompanyMoonRouteConfirm", displayText = "Routing to the Company.\n\nHave a safe trip\n\n" });
        terminal.Awake();
    }

    /// <summary>A loader root in a new folder, holding both plug-ins but no bundle.</summary>
    public static string NewRoot()
    {
        var root = Path.Combine(Path.GetTempPath(), "rtlc-tests-" + Guid.NewGuid().ToString("N"));
        var plugins = Directory.CreateDirectory(Path.Combine(root, "plugins", "RTLC")).FullName;
        foreach (var dll in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "plugins"), "*.dll"))
            File.Copy(dll, Path.Combine(plugins, Path.GetFileName(dll)));
        return root;
    }

    private static void WriteBundle(string root, string bundle, string entry, byte[] image)
    {
        var path = Path.Combine(root, "plugins", "RTLC", "Bundles", bundle);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
        using (var stream = archive.CreateEntry(entry + ".png").Open())
            stream.Write(image, 0, image.Length);
    }

    /// <summary>Runs the action with a switch of the loaded plug-in with this GUID set to value.</summary>
    public void WithSwitch(string guid, string section, string key, bool value, Action action)
    {
        var entry = Plugins.Single(p => p.GetType().GetCustomAttribute<BepInPlugin>().GUID == guid).Config.Bind(section, key, true, "");
        var before = entry.Value;
        entry.Value = value;
        try
        {
            action();
        }
        finally
        {
            entry.Value = before;
        }
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
