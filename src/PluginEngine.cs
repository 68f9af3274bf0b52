/*
 * Loads plugin instances from every DLL in a folder and routes lookups to the ones a caller
 * selects by DLL file name. The constructor fills AvailablePlugins once. Every later query filters
 * that list again, so changes to plugin flags after loading are seen. A biography lookup passes
 * the artist through each selected plugin in turn. A picture lookup stops at the first plugin that
 * finds an image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using ImPluginEngine.Abstractions.Entities;
using ImPluginEngine.Helpers;
using ImPluginEngine.Interfaces;

namespace ImPluginEngine
{
    /// <summary>
    /// Loads the plugins of a folder's DLLs and asks the selected ones
    /// </summary>
    public class PluginEngine : IPluginEngine
    {
        /// <summary>
        /// Loads every plugin class in the DLLs of the given folder
        /// </summary>
        /// <param name="pluginFolder">The folder that holds the plugin DLLs</param>
        public PluginEngine(string pluginFolder)
        {
            AvailablePlugins = new List<IHeliumPlugin>();
            foreach (var file in Directory.GetFiles(pluginFolder, "*.dll"))
            {
                foreach (var type in Assembly.LoadFrom(file).GetTypes())
                {
                    // Abstract classes such as a shared base class are skipped, and the interface
                    // is matched by name; Activator.CreateInstance then needs a public
                    // parameterless constructor.
                    if (type.IsClass && !type.IsAbstract && type.GetInterface(PluginConstants.PLUGIN_BASE_NAME) != null)
                    {
                        var plugin = (IHeliumPlugin)Activator.CreateInstance(type);
                        // Only the bare file name is stored, and it is the key that selection
                        // lists match, so all plugins from one DLL share it and are selected
                        // together.
                        type.GetProperty(nameof(IHeliumPlugin.Filename)).SetValue(plugin, Path.GetFileName(file));
                        AvailablePlugins.Add(plugin);
                    }
                }
            }
        }

        /// <inheritdoc />
        public List<IHeliumPlugin> AvailablePlugins { get; }

        /// <inheritdoc />
        public List<IHeliumPlugin> AllArtistPicturePlugins
        {
            // The list is rebuilt on each read, so flags changed after loading take effect, and
            // the caller's selection is not applied here.
            get { return AvailablePlugins.Where(p => p.SupportsArtistPicture).ToList(); }
        }

        /// <inheritdoc />
        public List<IHeliumPlugin> AllAlbumPicturePlugins
        {
            get { return AvailablePlugins.Where(p => p.SupportsAlbumPicture).ToList(); }
        }

        /// <inheritdoc />
        public async Task<PluginArtist> DownloadArtistInformation(PluginArtist artist, List<string> selectedPlugins)
        {
            foreach (var plugin in Selected(selectedPlugins, p => p.SupportsArtistInformation))
            {
                // Each plugin gets the artist the previous one returned, and a null keeps the
                // current one: with biography "", answers "A", null and "AB" leave "AB". With no
                // match the input object itself is returned.
                artist = await plugin.DownloadArtistInformation(artist, CancellationToken.None) ?? artist;
            }
            return artist;
        }

        /// <inheritdoc />
        public Task<PluginImage> DownloadArtistPicture(PluginArtist artist, List<string> selectedPlugins)
        {
            return FirstImage(Selected(selectedPlugins, p => p.SupportsArtistPicture),
                p => p.DownloadArtistPicture(artist, CancellationToken.None));
        }

        /// <inheritdoc />
        public Task<PluginImage> DownloadAlbumPicture(PluginAlbum album, List<string> selectedPlugins)
        {
            return FirstImage(Selected(selectedPlugins, p => p.SupportsAlbumPicture),
                p => p.DownloadAlbumPicture(album, CancellationToken.None));
        }

        /// <summary>
        /// The filter is lazy, running as the caller enumerates and in AvailablePlugins order, so
        /// flags are read at that moment.
        /// </summary>
        private IEnumerable<IHeliumPlugin> Selected(List<string> selectedPlugins, Func<IHeliumPlugin, bool> supports)
        {
            return AvailablePlugins.Where(p => selectedPlugins.Contains(p.Filename) && supports(p));
        }

        private static async Task<PluginImage> FirstImage(IEnumerable<IHeliumPlugin> plugins, Func<IHeliumPlugin, Task<PluginImage>> download)
        {
            // Plugins are asked one at a time, and those after the first non-null image are not
            // called; null means none found an image or none was selected.
            foreach (var plugin in plugins)
            {
                var image = await download(plugin);
                if (image != null)
                {
                    return image;
                }
            }
            return null;
        }
    }
}
