/*
 * The menu's settings flags, which SettingsMods' handlers set and clear.
 */
namespace fatality.Framework.Menu
{
    public class Settings
    {
        public static bool disconnectButton;
        public static bool disableNotifications;
        public static bool fpsCounter;
        public static bool rightHanded;
    }
}
