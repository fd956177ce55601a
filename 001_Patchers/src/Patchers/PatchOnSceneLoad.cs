/*
 * After a scene loads, if texture translation is on, hands every loaded Texture2D to
 * BundleLoader.TrySetTexture by name, including textures not placed in the scene.
 */
using HarmonyLib;
using RTLC;
using UnityEngine;

namespace Patchers
{
    [HarmonyPatch(typeof(StartOfRound), "SceneManager_OnLoadComplete1")]
    class PatchOnSceneLoad
    {
        [HarmonyPostfix]
        private static void Postfix()
        {
            if (!Configuration.IsPatchEnabled.Value) return;
            Texture2D[] allTextures = Resources.FindObjectsOfTypeAll<Texture2D>();
            for (int i = 0; i < allTextures.Length; i++)
            {
                BundleLoader.TrySetTexture(ref allTextures[i], allTextures[i].name);
            }

        }
    }
}
