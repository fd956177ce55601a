/*
 * Checks the two loaded plug-ins, RTLC and RTLC.Mods, through the game classes they patch, using
 * xunit. Every test shares the fixture of the "Game" collection, so these tests run one at a time
 * against the same loaded plug-ins and Harmony patches. The helpers either read Harmony's patch
 * records or run one node through a fresh Terminal. Each test then compares the shown text,
 * texture bytes or patch count with fixed expectations.
 */
using System;
using System.IO;
using System.Linq;
using BepInEx;
using HarmonyLib;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class PluginTests
{
    private readonly GameFixture game;

    public PluginTests(GameFixture game)
    {
        this.game = game;
    }

    /// <summary>The names of the assemblies whose patches are on this method of the terminal.</summary>
    private static string[] PatchOwners(string method)
    {
        // Expects the method to be patched, since Harmony gives null patch info otherwise; owners
        // are read from each prefix and postfix method's assembly, then deduplicated and sorted so
        // the comparison ignores order.
        var info = Harmony.GetPatchInfo(typeof(Terminal).GetMethod(method));
        return info.Prefixes.Concat(info.Postfixes).Select(p => p.PatchMethod.DeclaringType.Assembly.GetName().Name).Distinct().OrderBy(n => n).ToArray();
    }

    private static int PatchCount()
    {
        // Counts prefixes and postfixes over every patched method, so a start that adds any of
        // them raises the total.
        return Harmony.GetAllPatchedMethods().Select(Harmony.GetPatchInfo).Sum(info => info.Prefixes.Count + info.Postfixes.Count);
    }

    private static string Load(string name, string text)
    {
        // A new terminal each time, so no node loaded earlier on it sways the result.
        var terminal = new Terminal();
        terminal.LoadNewNode(new TerminalNode { name = name, displayText = text });
        return terminal.currentText;
    }

    [Fact]
    public void Start_BothPluginsPatchTheTerminal()
    {
        Assert.Equal(new[] { "RTLC", "RTLC.Mods" }, game.Plugins.Select(p => p.GetType().Assembly.GetName().Name).OrderBy(n => n));
        Assert.Equal(new[] { "RTLC", "RTLC.Mods" }, PatchOwners("LoadNewNode"));
        Assert.Equal("Отмена маршрута.\n\n", Load("CancelRoute", "Route cancelled.\n\n"));
    }

    [Fact]
    public void Start_WithoutBundle_LogsTheErrorAndPatchesNothing()
    {
        var output = new StringWriter();
        var console = Console.Out;
        var patches = PatchCount();
        // The stub logger writes to the console, so the errors are caught by swapping Console.Out;
        // the finally puts it back even when loading throws.
        Console.SetOut(output);
        try
        {
            // The plug-ins are loaded again from a fresh root as new assemblies, so their Awake
            // runs a second time there.
            PluginLoader.LoadPlugins(GameFixture.NewRoot());
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("[Error  :RTLC] Проблема при загрузке ресурсов.", output.ToString());
        Assert.Contains("[Error  :RTLC.Mods] Проблема при загрузке ресурсов.", output.ToString());
        // Equal counts before and after show that the failed start added no patch.
        Assert.Equal(patches, PatchCount());
    }

    [Fact]
    public void Settings_ValueWrittenBeforeStartWinsOverTheDefault()
    {
        var hud = new HUDManager();
        hud.clockNumber.text = "6:00 AM";
        // The clock text set beforehand is expected back unchanged after SetClock under the
        // settings as started.
        hud.SetClock(0.5f, 18f);
        Assert.Equal("6:00 AM", hud.clockNumber.text);
    }

    [Fact]
    public void Terminal_TranslatesSpecialWholeAndOtherNodes()
    {
        // The English head is translated while the credits line after it is kept.
        Assert.Equal("Направление автопилота к зданию Компании.\n\nПриятного полёта\n\nCredits: 60",
            Load("CompanyMoonRouteConfirm", "Routing to the Company.\n\nHave a safe trip\n\nCredits: 60"));
        Assert.Equal("Добро пожаловать в каталог экзолун.", Load("MoonsCatalogue", "Welcome to the exomoons catalogue."));

        // Only the first terminal's special nodes are recorded, so this node is replaced whole.
        var terminal = new Terminal();
        terminal.terminalNodes.specialNodes.Add(new TerminalNode { name = "CancelRoute", displayText = "Route cancelled.\n\n" });
        terminal.Awake();
        Assert.Equal("Отмена маршрута.\n\n", Load("CancelRoute", "Route cancelled.\n\nCredits: 60"));
    }

    [Fact]
    public void TextPostProcess_GreetsTodayAndTranslatesTheResult()
    {
        var greetings = new[] { "Счастливого воскресенья", "Счастливого понедельника", "Счастливого вторника", "Счастливой среды",
            "Счастливого четверга", "Счастливой пятницы", "Счастливой субботы" };
        // DayOfWeek counts from Sunday as 0, matching the list's order; on a Wednesday it is 3 and
        // the line reads "Счастливой среды."
        Assert.Equal(greetings[(int)DateTime.Now.DayOfWeek] + ".", Load("Greeting", "[currentDayRussian]."));
        Assert.Equal("Добро пожаловать в каталог экзолун.", new Terminal().TextPostProcess("Welcome to the exomoons catalogue.", new TerminalNode()));
    }

    [Fact]
    public void Textures_SwapFromTheBundleOnSceneLoad_UnlessTheSwitchIsOff()
    {
        var sign = new Texture2D { name = "MainSign" };
        var other = new Texture2D { name = "Other" };
        // The stub keeps every object made, so both textures are found; only the one named
        // MainSign gets the bundle's bytes and a mipMapBias of -1.
        new StartOfRound().SceneManager_OnLoadComplete1();
        Assert.Equal(GameFixture.MainImage, sign.EncodeToPNG());
        Assert.Equal(-1, sign.mipMapBias);
        Assert.Empty(other.EncodeToPNG());
        Assert.Equal(0, other.mipMapBias);

        game.WithSwitch("RTLC", "Русификатор", "Русские Текстуры", false, () =>
        {
            // A new texture, because sign was already swapped and could not show that the switch
            // stops the swap.
            var later = new Texture2D { name = "MainSign" };
            new StartOfRound().SceneManager_OnLoadComplete1();
            Assert.Empty(later.EncodeToPNG());
        });
    }

    [Fact]
    public void Clock_Shows24HourTimeWithTheTimeOfDay()
    {
        game.WithSwitch("RTLC", "Дополнительно", "24-часовой формат", true, () =>
        {
            var hud = new HUDManager();
            // Half a minute past each minute, so the float product never falls short of it.
            foreach (var (minutes, shown) in new[] { (719, "11:59 Утро"), (720, "12:00 День"), (1079, "17:59 День"),
                (1080, "18:00 Вечер"), (1319, "21:59 Вечер"), (1320, "22:00 Ночь") })
            {
                // Minutes after 6:00 over the 1080 minutes of an 18-hour day: 720 gives 360.5 /
                // 1080 and the text 12:00 День; each pair of rows sits one minute either side of
                // where the time-of-day word changes.
                hud.SetClock((minutes - 360 + 0.5f) / 1080f, 18f);
                Assert.Equal(shown, hud.clockNumber.text);
            }
        });
    }

    [Fact]
    public void Weight_ShowsKilograms_WhenOnAndThereIsALocalPlayer()
    {
        var hud = new HUDManager();
        var player = new PlayerController { carryWeight = 1.5f };
        new GameNetworkManager().localPlayerController = player;
        hud.Update();
        Assert.Equal("24 кг", hud.weightCounter.text);
        player.carryWeight = 0.5f;
        hud.Update();
        Assert.Equal("0 кг", hud.weightCounter.text);

        // Weight goes back to 1.5, so an unchanged 0 кг can only come from the switch being off,
        // not from the weight.
        player.carryWeight = 1.5f;
        game.WithSwitch("RTLC", "Дополнительно", "Киллограмы", false, () =>
        {
            hud.Update();
            Assert.Equal("0 кг", hud.weightCounter.text);
        });

        // A manager made without a localPlayerController; the text must keep its last value even
        // though the weight is 1.5.
        new GameNetworkManager();
        hud.Update();
        Assert.Equal("0 кг", hud.weightCounter.text);
    }

    [Fact]
    public void LoadingText_IsTranslatedWhileItShows()
    {
        var hud = new HUDManager();
        hud.loadingText.text = "Random seed: 42";
        hud.Update();
        Assert.Equal("Случайный сид: 42", hud.loadingText.text);

        hud.loadingText.text = "LOADING WORLD...";
        // Disabling makes IsActive false in the stub, and the text is then expected to stay
        // untranslated.
        hud.loadingText.enabled = false;
        hud.Update();
        Assert.Equal("LOADING WORLD...", hud.loadingText.text);
    }

    [Fact]
    public void Mods_TranslatesTheTerminalNodesAndTextByItsOwnTable()
    {
        Assert.Equal("Направление автопилота на Vow", Load("Route", "Routing autopilot to Vow"));
        Assert.Equal("Направление автопилота на Vow", new Terminal().TextPostProcess("Routing autopilot to Vow", new TerminalNode()));
    }

    [Fact]
    public void Mods_TexturesSwapFromRtlcMods_UnlessItsSwitchIsOff()
    {
        var sign = new Texture2D { name = "ModsSign" };
        new StartOfRound().SceneManager_OnLoadComplete1();
        // ModsSign gets the fixture's second image, not the one MainSign received.
        Assert.Equal(GameFixture.ModsImage, sign.EncodeToPNG());
        Assert.Equal(-1, sign.mipMapBias);

        game.WithSwitch("RTLC.Mods", "Русификатор", "Русские Текстуры", false, () =>
        {
            var later = new Texture2D { name = "ModsSign" };
            new StartOfRound().SceneManager_OnLoadComplete1();
            Assert.Empty(later.EncodeToPNG());
        });
    }
}
