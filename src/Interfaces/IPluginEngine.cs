using System.Collections.Generic;
using System.Threading.Tasks;
using ImPluginEngine.Abstractions.Entities;

namespace ImPluginEngine.Interfaces
{
    /// <summary>
    /// Core plugin engine interface for PluginHandler
    /// </summary>
    public interface IPluginEngine
    {
        /// <summary>
        /// All the plugins the engine has
        /// </summary>
        List<IHeliumPlugin> AvailablePlugins { get; }

        /// <summary>
        /// Downloads artist information async
        /// </summary>
        /// <param name="artist">The artist to look up</param>
        /// <param name="selectedPlugins">The plugins to look up by their filenames</param>
        /// <returns>Task that returns PluginArtist containing all search results</returns>
        Task<PluginArtist> DownloadArtistInformation(PluginArtist artist, List<string> selectedPlugins);

        /// <summary>
        /// Downloads picture for the artist async
        /// </summary>
        /// <param name="artist">The artist to look up</param>
        /// <param name="selectedPlugins">The plugins to look up by their filenames</param>
        /// <returns>Task that returns a PluginImage</returns>
        Task<PluginImage> DownloadArtistPicture(PluginArtist artist, List<string> selectedPlugins);

        /// <summary>
        /// Downloads an album picture async
        /// </summary>
        /// <param name="album">The album to download the image for</param>
        /// <param name="selectedPlugins">The plugins to look up by their filenames</param>
        /// <returns>Task that returns a PluginImage</returns>
        Task<PluginImage> DownloadAlbumPicture(PluginAlbum album, List<string> selectedPlugins);

        /// <summary>
        /// All plugins that support artist pictures
        /// </summary>
        List<IHeliumPlugin> AllArtistPicturePlugins { get; }

        /// <summary>
        /// All plugins that support album pictures
        /// </summary>
        List<IHeliumPlugin> AllAlbumPicturePlugins { get; }
    }
}
