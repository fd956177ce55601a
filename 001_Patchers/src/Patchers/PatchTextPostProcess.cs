/*
 * Before Terminal.TextPostProcess, fills the weekday placeholder with a Russian greeting. After
 * it, runs the finished text through the TextPostProcess regex table.
 */
using HarmonyLib;
using System;
using System.Collections.Generic;

namespace Patchers
{
    [HarmonyPatch(typeof(Terminal), "TextPostProcess")]
    public class PatchTextPostProcess
    {
        [HarmonyPrefix]
        private static bool Prefix(Terminal __instance, ref string modifiedDisplayText)
        {

            // Sunday comes first to match DayOfWeek, where Sunday is 0 and Saturday is 6, so the
            // cast indexes the list directly.
            List<string> weekdays = new List<string>
            {

                "Счастливого воскресенья",
                "Счастливого понедельника",
                "Счастливого вторника",
                "Счастливой среды",
                "Счастливого четверга",
                "Счастливой пятницы",
                "Счастливой субботы"
            };
            modifiedDisplayText = modifiedDisplayText.Replace("[currentDayRussian]", weekdays[(int)DateTime.Now.DayOfWeek]);

            return true;
        }

        [HarmonyPostfix]
        private static void Postfix(ref string __result)
        {
            __result = Translator.Translate(__result, Dictionaries.TextPostProcess);
        }
    }
}
