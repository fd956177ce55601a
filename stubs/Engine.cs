// Stand-in for the engine (UnityEngine, UnityEngine.EventSystems, TMPro): only the members the
// plug-ins call, with no rendering behind them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // Every object made is kept, as the engine keeps loaded objects, so FindObjectsOfTypeAll
        // finds them.
        internal static readonly List<Object> all = new List<Object>();

        public string name { get; set; } = "";

        public Object()
        {
            all.Add(this);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class MonoBehaviour : Object
    {
        public bool enabled { get; set; } = true;
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Object.all.OfType<T>().ToArray();
        }
    }

    public class Texture2D : Object
    {
        private byte[] imageBytes = new byte[0];
        public float mipMapBias { get; set; }

        /// <summary>
        /// Keeps the bytes without decoding them and always returns true, unlike Unity, which
        /// decodes the image and returns false for data it cannot read.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            imageBytes = data;
            return true;
        }

        /// <summary>
        /// Gives back the loaded bytes unchanged, where Unity encodes the pixels anew.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            return imageBytes;
        }
    }

    /// <summary>
    /// A bundle here is a zip archive of PNG files; the asset name is the entry name without ".png".
    /// </summary>
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, byte[]> images = new Dictionary<string, byte[]>();

        public static AssetBundle LoadFromFile(string path)
        {
            try
            {
                // A missing file throws here, unlike Unity, which returns null.
                using (var archive = ZipFile.OpenRead(path))
                {
                    var bundle = new AssetBundle();
                    foreach (var entry in archive.Entries.Where(e => e.Name.EndsWith(".png")))
                    {
                        using (var stream = new MemoryStream())
                        {
                            entry.Open().CopyTo(stream);
                            bundle.images[Path.GetFileNameWithoutExtension(entry.Name)] = stream.ToArray();
                        }
                    }
                    return bundle;
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            if (!images.TryGetValue(name, out var bytes)) return null;
            var texture = new Texture2D { name = name };
            texture.LoadImage(bytes);
            return texture as T;
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive()
        {
            return enabled;
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.EventSystems.UIBehaviour
    {
        public string text { get; set; } = "";
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
