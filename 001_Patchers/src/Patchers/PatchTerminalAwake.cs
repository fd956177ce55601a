/*
 * Before Terminal.Awake runs, copies each special node's name and untranslated display text into a
 * static map, which Translator later matches against.
 */
using System.Collections.Generic;
using HarmonyLib;
using RTLC;

namespace Patchers
{
    [HarmonyPatch(typeof(Terminal), "Awake")]
    public class PatchTerminalAwake
    {
        public static Dictionary<string, string> specialNodes = new Dictionary<string, string>();

        [HarmonyPrefix]
        private static void Prefix(ref Terminal __instance)
        {
            // The map is filled once only, so later Awake calls do not re-add keys.
            if (specialNodes.Count > 0) return;
            foreach (var node in __instance.terminalNodes.specialNodes)
            {
                specialNodes.Add(node.name, node.displayText);
            }
        }
    }
}
