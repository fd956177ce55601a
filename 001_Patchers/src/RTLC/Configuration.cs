/*
 * Binds three BepInEx boolean settings, all on by default, which the patches read through .Value.
 * The properties stay null until InitConfig runs, so it must run before patching.
 */
using BepInEx.Configuration;

namespace RTLC
{
    public static class Configuration
    {
        public static ConfigEntry<bool> EnableTimePatch { get; private set; }
        public static ConfigEntry<bool> EnableWeightPatch { get; private set; }
        public static ConfigEntry<bool> IsPatchEnabled { get; private set; }


        /// <summary>
        /// Bind takes a section, key, default and description. The texture option sits in its own
        /// section, while the clock and weight options share a second one.
        /// </summary>
        public static void InitConfig(ConfigFile config)
        {
            IsPatchEnabled = config.Bind
            (
                "Русификатор",
                "Русские Текстуры",
                true,
                "Вкл/Выкл перевод текстур на русский язык."
            );
            EnableTimePatch = config.Bind
            (
                "Дополнительно",
                "24-часовой формат",
                true,
                "Вкл/Выкл 24-часовой формат времени вместо 12-часового."
            );
            EnableWeightPatch = config.Bind
            (
                "Дополнительно",
                "Киллограмы",
                true,
                "Вкл/Выкл перевод фунтов в килограммы."
            );
        }
    }
}
