using System.Threading;
using System.Threading.Tasks;

using ImPluginEngine.Abstractions.Entities;
using ImPluginEngine.Helpers;

namespace ImPluginEngine.Interfaces
{
    /// <summary>
    /// The IHeliumPlugin interface is the core interface all plugins must implement.
    /// It requires the developer to provide the name and description, as well as validating whether the given plugin type is supported.
    /// </summary>
    public interface IHeliumPlugin
    {
        /// <summary>
        /// The name of the plugin, for example 'MusicBrainz'
        /// </summary>
        string PluginName { get; }

        /// <summary>
        /// The version of the plugin, can be anything but should be some form of semantic versioning.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// The name of the DLL file for the plugin, will be populated at DLL load.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// If plugin supports fetching artist information.
        /// This bool can be changed at runtime based on the plugin's own logic where needed.
        /// </summary>
        bool SupportsArtistInformation { get; }

        /// <summary>
        /// If plugin supports fetching artist pictures.
        /// This bool can be changed at runtime based on the plugin's own logic where needed.
        /// </summary>
        bool SupportsArtistPicture { get; }

        /// <summary>
        /// If plugin supports fetching album pictures.
        /// This bool can be changed at runtime based on the plugin's own logic where needed.
        /// </summary>
        bool SupportsAlbumPicture { get; }

        /// <summary>
        /// If the plugin supports loading a config.
        /// This bool cannot be changed at runtime since config handling is applied before initialization.
        /// </summary>
        bool SupportsConfig { get; }

        /// <summary>
        /// Async method to download artist information.
        /// The plugin needs to define the data it expects in the input PluginArtist to avoid unwanted side-effects.
        /// </summary>
        /// <param name="artist">The artist we want</param>
        /// <param name="ct">The cancellation token</param>
        /// <returns>PluginArtist with results or null</returns>
        Task<PluginArtist> DownloadArtistInformation(PluginArtist artist, CancellationToken ct);

        /// <summary>
        /// Async method to download a picture for an artist.
        /// </summary>
        /// <param name="artist">The artist we want the picture for</param>
        /// <param name="ct">The cancellation token</param>
        /// <returns>PluginImage with results or null</returns>
        Task<PluginImage> DownloadArtistPicture(PluginArtist artist, CancellationToken ct);

        /// <summary>
        /// Async method to download an image for an album.
        /// The plugin needs to define the data it expects in the PluginAlbum
        /// </summary>
        /// <param name="album">The album we want the picture for</param>
        /// <param name="ct">The cancellation token</param>
        /// <returns>PluginImage with results or null</returns>
        Task<PluginImage> DownloadAlbumPicture(PluginAlbum album, CancellationToken ct);
    }
}
