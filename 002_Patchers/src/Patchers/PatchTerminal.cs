/*
 * Harmony hooks that translate the game terminal. Awake caches the untranslated text of the
 * special nodes. LoadNewNode rewrites each node's display text through Translator before the game
 * uses it. TextPostProcess fills in a weekday greeting placeholder, then runs the final text
 * through the TextPostProcess dictionary.
 */
using HarmonyLib;
using System.Collections.Generic;
using System;

namespace Patchers
{
    [HarmonyPatch(typeof(Terminal), "Awake")]
    public class PatchTerminalAwake
    {
        public static Dictionary<string, string> specialNodes = new Dictionary<string, string>();

        [HarmonyPrefix]
        private static void Prefix(ref Terminal __instance)
        {
            // The cache is filled only once, because a later Awake would Add the same names again
            // and throw on the duplicate keys.
            if(specialNodes.Count > 0) { return; }

            foreach (TerminalNode node in __instance.terminalNodes.specialNodes)
            {
                specialNodes.Add(node.name, node.displayText);
            }

        }

    }
    [HarmonyPatch(typeof(Terminal), "LoadNewNode")]
    public class PatchLoadNewNode
    {
        [HarmonyPrefix]
        private static bool Prefix(ref TerminalNode node)
        {
            var translatedText = Translator.TranslateNode(node.name, node.displayText);
            if(translatedText != null) { node.displayText = translatedText; }

            // Returning true lets the original LoadNewNode run with the rewritten text.
            return true;
        }
    }


    [HarmonyPatch(typeof(Terminal), "TextPostProcess")]
    public class PatchTextPostProcess
    {
        [HarmonyPrefix]
        private static bool Prefix(Terminal __instance, ref string modifiedDisplayText)
        {
            List<string> days = new List<string>(7) 
            { "Счастливого воскресения", 
              "Счастливого понедельника", 
              "Счастливого вторника", 
              "Счастливой среды", 
              "Счастливого четверга", 
              "Счастливой пятницы", 
              "Счастливой субботы" };

            // DayOfWeek numbers Sunday as 0, so the list starts on Sunday and a Monday picks index
            // 1.
            modifiedDisplayText = modifiedDisplayText.Replace("[CurrentDayRussian]", days[(int)DateTime.Now.DayOfWeek]);
            return true;
        }

        [HarmonyPostfix]
        private static void Postfix(ref string __result)
        {       
            __result = Translator.Translate(__result, Dictionaries.TextPostProcess);
        }
    }
}
