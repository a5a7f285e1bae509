namespace VeldeRix.Gallery2.Protocol
{
    /// <summary>
    /// One size of an image in the gallery.
    /// </summary>
    public class ImageDimensions
    {
        /// <summary>
        /// Gets or sets the file name, the name the gallery gives this size.
        /// </summary>
        /// <value>
        /// The file name.
        /// </value>
        public string FileName { get; set; }
    }
}
