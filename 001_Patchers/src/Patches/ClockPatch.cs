/*
 * When the time option is on, replaces the HUD clock with a 24-hour time followed by a Russian
 * time-of-day word.
 */
using HarmonyLib;
using RTLC;
using TMPro;

namespace Patches
{
    [HarmonyPatch(typeof(HUDManager), "SetClock")]
    class ClockPatch  {
        [HarmonyPostfix]
        private static void Postfix(float timeNormalized,float numberOfHours, ref TextMeshProUGUI ___clockNumber)
        {
            if (!Configuration.EnableTimePatch.Value) return;
            // This gives minutes since midnight, counted from 06:00. For example, 0.5 of 18 hours
            // gives 540 + 360 = 900, shown as "15:00".
            int time = (int)(timeNormalized * (60f * numberOfHours)) + 360;
            string timeOfDay = DetermineTimeOfDay(time);
            string timeString = $"{time / 60:00}:{time % 60:00} {timeOfDay}";
            ___clockNumber.text = timeString;
        }

        /// <summary>
        /// The bands end at 720, 1080 and 1320 minutes, which are 12:00, 18:00 and 22:00; anything
        /// later falls into the last band.
        /// </summary>
        static string DetermineTimeOfDay(int minutes)
        {
            if (minutes < 720)
                return "Утро";
            else if (minutes < 1080)
                return "День";
            else if (minutes < 1320)
                return "Вечер";
            else return "Ночь";
        }
    }
}
