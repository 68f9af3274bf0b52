/*
 * Provides string names for plugin interface types and two folder paths, a temp folder that is
 * created on first read if missing, and the app data folder for settings.
 */
using Helium.SharedResources;

using System.IO;

namespace ImPluginEngine.Helpers
{
    public static class PluginConstants
    {
        /// <summary>
        /// Each name is a bare type name without its namespace.
        /// </summary>
        public const string PLUGIN_BASE_NAME = "IHeliumPlugin";
        public const string PLUGIN_CONFIG_TYPE_NAME = "IPluginConfig";
        public const string PLUGIN_ARTIST_TYPE_NAME = "IArtistPlugin";
        public const string PLUGIN_ARTIST_PICTURE_TYPE_NAME = "IArtistPicture";
        public const string PLUGIN_ALBUM_PICTURE_TYPE_NAME = "IAlbumPicture";
        public const string PLUGIN_TRACKINFO_NAME = "ITrackInformationPlugin";
        public const string PLUGIN_LABEL_TYPE_NAME = "ILabelPlugin";
        public const string PLUGIN_LABEL_PICTURE_TYPE_NAME = "ILabelPicture";
        public const string PLUGIN_LYRICS_TYPE_NAME = "ILyrics";

        public static string TempPath
        {
            get
            {
                var dir = CommonFolderHelpers.GetTempFolder();
                // Checked on every read, so callers can write to the returned folder straight
                // away.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                return dir;
            }
        }

        public static string SettingsPath
        {
            // Unlike TempPath, this folder is not created if it is missing.
            get { return CommonFolderHelpers.GetAppDataFolder(); }
        }
    }
}
