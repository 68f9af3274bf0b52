using System.Threading;
using System.Threading.Tasks;

using ImPluginEngine.Abstractions.Entities;

namespace ImPluginEngine.Interfaces
{
    /// <summary>
    /// Returns the album picture
    /// </summary>
    public interface IAlbumPicture
    {
        /// <summary>
        /// Gets the album picture async
        /// </summary>
        /// <param name="album">The album we're getting the image for</param>
        /// <param name="ct">CancellationToken for cancellation support</param>
        /// <returns>Task that returns PluginImage</returns>
        Task<PluginImage> GetAlbumPicture(PluginAlbum album, CancellationToken ct);
    }
}
