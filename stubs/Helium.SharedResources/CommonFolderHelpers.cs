// Stand-in for the host music manager's shared library, which no registry serves:
// only the folder lookups that PluginConstants calls.
using System;
using System.IO;

namespace Helium.SharedResources
{
    /// <summary>
    /// The host's common folders
    /// </summary>
    public static class CommonFolderHelpers
    {
        /// <summary>
        /// The temp folder, under the system temp folder; not created here
        /// </summary>
        /// <returns>The folder's path</returns>
        public static string GetTempFolder()
        {
            return Path.Combine(Path.GetTempPath(), "ImPluginEngine");
        }

        /// <summary>
        /// The settings folder, under the user's application data folder; not created here
        /// </summary>
        /// <returns>The folder's path</returns>
        public static string GetAppDataFolder()
        {
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(appData, "ImPluginEngine");
        }
    }
}
