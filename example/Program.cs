// The start: does the loader's part and then the game's, once, and prints what the game shows.
using System;
using System.IO;
using BepInEx;

class Program
{
    static void Main()
    {
        // Runs first so the plug-ins' patches and settings exist before any game object below is
        // made; the loader also records this folder as the root for their config files.
        PluginLoader.LoadPlugins(Path.Combine(AppContext.BaseDirectory, "BepInEx"));

        var terminal = new Terminal();
        // Added to the special list before Awake so that Awake sees it; the first node below has
        // the same name and text plus a credits line.
        var special = new TerminalNode { name = "CompanyMoonRouteConfirm", displayText = "Routing to the Company.\n\nHave a safe trip\n\n" };
        terminal.terminalNodes.specialNodes.Add(special);
        terminal.Awake();
        var nodes = new[]
        {
            new TerminalNode { name = "CompanyMoonRouteConfirm", displayText = "Routing to the Company.\n\nHave a safe trip\n\nCredits: 60\n" },
            new TerminalNode { name = "CancelRoute", displayText = "Route cancelled.\n\n" },
            new TerminalNode { name = "MoonsCatalogue", displayText = "Welcome to the exomoons catalogue.\nRouting autopilot to Vow\n" },
            new TerminalNode { name = "Greeting", displayText = "[currentDayRussian].\n" },
        };
        foreach (var node in nodes)
        {
            // Every node goes to the same terminal, and currentText is read right after each load.
            terminal.LoadNewNode(node);
            Console.WriteLine($"Terminal ({node.name}):\n{terminal.currentText}");
        }

        var hud = new HUDManager();
        hud.loadingText.text = "Random seed: 42";
        new GameNetworkManager().localPlayerController = new PlayerController { carryWeight = 1.5f };
        // Half of the 1080 minutes that follow 6:00, so the clock is set to 15:00.
        hud.SetClock(0.5f, 18f);
        hud.Update();
        new StartOfRound().SceneManager_OnLoadComplete1();

        Console.WriteLine($"Clock: {hud.clockNumber.text}");
        Console.WriteLine($"Weight: {hud.weightCounter.text}");
        Console.WriteLine($"Loading text: {hud.loadingText.text}");
    }
}
