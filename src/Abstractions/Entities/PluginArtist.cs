namespace ImPluginEngine.Abstractions.Entities
{
    /// <summary>
    /// An artist that plugins look up
    /// </summary>
    public class PluginArtist
    {
        /// <summary>
        /// The artist's name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The information the plugins found about the artist
        /// </summary>
        public string Biography { get; set; }
    }
}
