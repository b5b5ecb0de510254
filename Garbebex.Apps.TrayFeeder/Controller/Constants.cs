/*
 * Shared defaults for settings, plus the settings file name and application-data subfolder.
 */
namespace Garbebex.Apps.TrayFeeder.Controller
{
    public sealed class Constants
    {
        public Constants()
        {
        }
        public static string DATAFILE = "settings.xml";
        public static string APPDATASUBDIR = @"Garbebex\TrayFeeder";
        /// <summary>
        /// Settings.TimerValue clamps values to 1 through 7200, so this default passes through
        /// unchanged.
        /// </summary>
        public static int DEFAULT_TIMER = 5;
        public static int DEFAULT_NUMBER_OF_FEEDS = 15;
        public static bool DEFAULT_BALLOON = true;
        public static bool DEFAULT_PREVIEW = true;
        public static bool DEFAULT_AUTORUN = false;
    }
}
