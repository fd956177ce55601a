/*
 * After StartOfRound's scene-load callback, if the texture setting is on, walks every loaded
 * Texture2D and passes each one by reference and by name to BundleLoader.TrySetTexture.
 */
using HarmonyLib;
using RTLC;
using UnityEngine;

namespace Patchers
{
    [HarmonyPatch(typeof(StartOfRound), "SceneManager_OnLoadComplete1")]
    internal class PatchOnSceneLoad
    {
        [HarmonyPostfix]
        private static void Postfix()
        {
            if (!Configuration.IsPatchEnabled.Value){return;}
            Texture2D[] texturesAll = Resources.FindObjectsOfTypeAll<Texture2D>();
            for (int i = 0; i < texturesAll.Length; i++)
            {
                BundleLoader.TrySetTexture(ref texturesAll[i], texturesAll[i].name);
            }

        }

    }

}
