using System.Threading;
using System.Threading.Tasks;

using ImPluginEngine.Abstractions.Entities;

namespace ImPluginEngine.Interfaces
{
    /// <summary>
    /// Downloads an artist picture
    /// </summary>
    public interface IArtistPicture
    {
        /// <summary>
        /// Gets the picture for the artist async
        /// </summary>
        /// <param name="artist">The artist we're getting the image for</param>
        /// <param name="ct">CancellationToken for cancelling operation</param>
        /// <returns>Task that returns PluginImage</returns>
        Task<PluginImage> GetArtistPicture(PluginArtist artist, CancellationToken ct);
    }
}
