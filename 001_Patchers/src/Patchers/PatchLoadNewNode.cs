/*
 * Prefix on Terminal.LoadNewNode that swaps a node's display text for its translation, then lets
 * the original method run.
 */
using HarmonyLib;

namespace Patchers
{
    [HarmonyPatch(typeof(Terminal), "LoadNewNode")]
    public class PatchLoadNewNode
    {
        [HarmonyPrefix]
        private static bool Prefix(ref TerminalNode node)
        {
            if (Translator.TranslateNode(node.name, node.displayText) is string translatedText)
            {
                node.displayText = translatedText;
            }
            return true;
        }
    }
}
