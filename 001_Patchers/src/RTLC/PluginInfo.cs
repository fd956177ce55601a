/*
 * Identifier and display-name constants passed to the BepInPlugin attribute.
 */
namespace RTLC
{
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "RTLC";
        public const string PLUGIN_NAME = "RTLC";
        public const string PLUGIN_VERSION = "1.0.1";
    }
}
