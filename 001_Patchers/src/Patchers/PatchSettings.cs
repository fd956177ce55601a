/*
 * Static on/off flag, true by default, settable within this assembly.
 */
namespace Patchers
{
    internal static class PatchSettings
    {
        public static bool IsPatchEnabled { get; set; } = true;
    }
}
