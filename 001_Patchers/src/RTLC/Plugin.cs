/*
 * BepInEx entry point for the game process. It loads the asset bundle first, then binds the
 * settings and applies every Harmony patch in this assembly.
 */
using BepInEx;
using HarmonyLib;
using BepInEx.Logging;

namespace RTLC
{
    [BepInPlugin(PluginInfo.PLUGIN_GUID, PluginInfo.PLUGIN_NAME, "1.1.0")]
    [BepInProcess("Lethal Company.exe")]
    public class Plugin : BaseUnityPlugin
    {
        public static Plugin Instance;

        private void Awake()
        {
            Instance = this;
            Logger.LogInfo($"{PluginInfo.PLUGIN_NAME} версии 1.1.0 загружен!");

            // If the bundle fails to load, nothing is configured or patched, and the game runs
            // unchanged.
            if (!BundleLoader.TryLoadBundle())
            {
                Logger.LogError("Проблема при загрузке ресурсов.");
                return;
            }
            Configuration.InitConfig(Config);
            var harmony = new Harmony("com.rtlc.patcher");
            harmony.PatchAll();
        }
    }
}
