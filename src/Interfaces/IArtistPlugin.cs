using System.Threading;
using System.Threading.Tasks;

using ImPluginEngine.Abstractions.Entities;

namespace ImPluginEngine.Interfaces
{
    /// <summary>
    /// Gets artist information for an artist
    /// </summary>
    public interface IArtistPlugin
    {
        /// <summary>
        /// Gets the artist data from the service
        /// </summary>
        /// <param name="artist">The artist we're looking up</param>
        /// <param name="ct">The cancellation token for async operations.</param>
        /// <returns>A task that returns the artist information</returns>
        Task<PluginArtist> GetArtistData(PluginArtist artist, CancellationToken ct);
    }
}
