/*
 * On every HUD update, translates the loading text. Then, if the weight option is on and a local
 * player exists, rewrites the weight counter in kg.
 */
using HarmonyLib;
using RTLC;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Patches
{
    [HarmonyPatch(typeof(HUDManager), "Update")]
    class PatchHUDUpdate
    {
        [HarmonyPostfix]
        private static void PostfixUpdate(HUDManager __instance)
        {
            Translator.TranslateLoading();
            if (!(Configuration.EnableWeightPatch.Value && __instance != null) || GameNetworkManager.Instance.localPlayerController == null) return;
            // A carry weight of 1.5 gives 0.5 × 47.6271 ≈ 23.8, shown as "24 кг". The clamp caps
            // the result at 4763.
            var weight = Mathf.RoundToInt(Mathf.Clamp(GameNetworkManager.Instance.localPlayerController.carryWeight - 1f, 0f, 100f) * 47.6271f);
            __instance.weightCounter.text = string.Format("{0} кг", weight);
        }
    }
}
