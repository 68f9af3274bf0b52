namespace ImPluginEngine.Abstractions.Entities
{
    /// <summary>
    /// An album that plugins look up
    /// </summary>
    public class PluginAlbum
    {
        /// <summary>
        /// The album's name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The name of the album's artist
        /// </summary>
        public string Artist { get; set; }
    }
}
