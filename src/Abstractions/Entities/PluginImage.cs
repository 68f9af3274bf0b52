namespace ImPluginEngine.Abstractions.Entities
{
    /// <summary>
    /// A picture that a plugin found
    /// </summary>
    public class PluginImage
    {
        /// <summary>
        /// The picture's bytes
        /// </summary>
        public byte[] Data { get; set; }
    }
}
