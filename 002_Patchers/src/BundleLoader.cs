using System;
using System.IO;
using BepInEx;
using UnityEngine;

class BundleLoader 
{
  public static AssetBundle RTLCBundle;

  /// <summary>
  /// Checks the folder named after the packaged mod first, then a plain RTLC plugin folder; the
  /// first file found wins. Returns false when neither exists, it fails to load or loading throws.
  /// </summary>
  public static bool TryLoadBundle() {
    try {
      var packagedBundlePath = Path.Combine(Paths.BepInExRootPath, "plugins", "Calraria-RTLC_Russian_Translation_Mods", "RTLC", "Bundles", "rtlc.mods");

      if (File.Exists(packagedBundlePath))
      {
        RTLCBundle = AssetBundle.LoadFromFile(packagedBundlePath);
        return RTLCBundle != null;
      }
      else
      {
        var plainBundlePath = Path.Combine(Paths.BepInExRootPath, "plugins", "RTLC", "Bundles", "rtlc.mods");
        if (File.Exists(plainBundlePath))
        {
          RTLCBundle = AssetBundle.LoadFromFile(plainBundlePath);
          return RTLCBundle != null;
        }
      }
    } catch (Exception e) {
      Console.WriteLine(e);
    }

    return false;
  }

  public static bool TrySetTexture(ref Texture2D originalTexture, string textureName) {
    try {
      // Only proceed if the texture name is not empty
      if (textureName != "") {

        // Throws when no bundle was loaded; the catch turns that into false.
        Texture2D bundleTexture = RTLCBundle.LoadAsset<Texture2D>(textureName);

        if (bundleTexture != null) {
          // Load new texture data from a bundle into the original texture
          originalTexture.LoadImage(bundleTexture.EncodeToPNG());

          originalTexture.mipMapBias = -1;
          return true;
        }
      }
    } catch (Exception e) {
      Console.WriteLine(e);
    }

    return false;
  }
}
