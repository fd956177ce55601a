using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace RTLC
{
    [BepInPlugin("RTLC.Mods", "RTLC.Mods", "1.0.8")]
    [BepInProcess("Lethal Company.exe")]
    public class Plugin : BaseUnityPlugin
    {
        public static Plugin Instance;

        private void Awake()
        {
          
            // Получает экземпляр класса Plugin для использования в методах, не являющихся Awake().
            Instance = this;
            Logger.LogInfo("RTLC.Mods версии 1.0.8 загружен!");

            // Считаем ресурсы из бандла
            bool isLoaded = BundleLoader.TryLoadBundle();
            // Without the bundle nothing is patched and the config is never bound, so the
            // Configuration entry stays null.
            if (!isLoaded)
            {
                Logger.LogError("Проблема при загрузке ресурсов.");
                return;
            }

            // Загружаем конфиг
            Configuration.InitConfig(Config);

            // Патчим все что заложено
            var PluginHarmony = new Harmony("com.rtlc.patcher");
            // Patches run only after the config is bound, since the scene-load postfix reads
            // Configuration.IsPatchEnabled.
            PluginHarmony.PatchAll();
        }
    }
}
