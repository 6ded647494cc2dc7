/*
 * Constants for the config and localization resource folders and the integer class ids 1 to 7 of
 * the named item kinds.
 */
namespace Common {
    public class Const
    {
        public const string CONFIG_PATH = "Bundles/Config/";
        public const string LANGUAGE_PATH = "Localization/";

        public const int MONEY_CLASS_ID = 1;
        public const int DIAMOND_CLASS_ID = 2;
        public const int OIL_CLASS_ID = 3;
        public const int BOMB_CLASS_ID = 4;
        public const int IRON_CLASS_ID = 5;
        public const int ALUMINUM_CLASS_ID = 6;
        public const int MAGIC_CLASS_ID = 7;
    }
}
