/*
 * Identifier, display name and version constants for the plugin.
 */
namespace RTLC.Mods
{
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "RTLC.Mods";
        public const string PLUGIN_NAME = "RTLC Mods";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
