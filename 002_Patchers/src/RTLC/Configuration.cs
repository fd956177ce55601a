/*
 * Holds the texture translation switch, bound in the plugin's config file with a default of true.
 * PatchOnSceneLoad reads its Value, so InitConfig must run before that patch fires.
 */
using BepInEx.Configuration;

namespace RTLC
{
    public static class Configuration
    {
        public static ConfigEntry<bool> IsPatchEnabled { get; private set; }


        public static void InitConfig(ConfigFile config)
        {

            IsPatchEnabled = config.Bind("Русификатор",
                                        "Русские Текстуры",
                                        true,
                                        "Вкл/Выкл перевод текстур на русский язык.");

        }
    }
}
