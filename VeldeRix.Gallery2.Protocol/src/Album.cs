namespace VeldeRix.Gallery2.Protocol
{
    /// <summary>
    /// An album in the gallery.
    /// </summary>
    public class Album
    {
        /// <summary>
        /// Gets or sets the album name, which the protocol uses as its id.
        /// </summary>
        /// <value>
        /// The album name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }
    }
}
