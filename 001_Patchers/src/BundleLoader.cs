/*
 * Loads a Unity asset bundle from one of two plugin folders into a shared static field, then
 * overwrites existing textures with same-named textures from it. Call TryLoadBundle before
 * TrySetTexture, which reads that field; exceptions are printed and reported as false.
 */
using System;
using System.IO;
using UnityEngine;
using BepInEx;

internal class BundleLoader
{
    public static AssetBundle RTLCBundle;
    public static bool TryLoadBundle() {
        try {
            var packagedBundlePath = Path.Combine(Paths.BepInExRootPath, "plugins", "Calraria-RTLC_Russian_Translation", "RTLC", "Bundles", "rtlc.main");
            var plainBundlePath = Path.Combine(Paths.BepInExRootPath, "plugins", "RTLC", "Bundles", "rtlc.main");

            // The packaged path wins: if its file exists, the plain path is never tried, even when
            // loading returns null.
            if (File.Exists(packagedBundlePath)) {
                RTLCBundle = AssetBundle.LoadFromFile(packagedBundlePath);
                return RTLCBundle != null;
            }
            if (File.Exists(plainBundlePath)) {
                RTLCBundle = AssetBundle.LoadFromFile(plainBundlePath);
                return RTLCBundle != null;
            }
            return false;
        } catch (Exception e) {
            Console.WriteLine(e);
            return false;
        }
    }
    public static bool TrySetTexture(ref Texture2D originalTexture, string textureName) {
        try {
            if (textureName == "")
                return false;
            var texture = RTLCBundle.LoadAsset<Texture2D>(textureName);
            if (texture == null) return false;
            // Round-tripping through PNG writes the bundle pixels into the caller's existing
            // texture object.
            originalTexture.LoadImage(texture.EncodeToPNG());
            // A negative bias makes sampling favour sharper mip levels.
            originalTexture.mipMapBias = -1;
            return true;
        } catch (Exception e) {
            Console.WriteLine(e);
            return false;
        }
    }
}
