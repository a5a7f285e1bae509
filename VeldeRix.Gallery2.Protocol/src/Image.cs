namespace VeldeRix.Gallery2.Protocol
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// An image in the gallery.
    /// </summary>
    public class Image
    {
        /// <summary>
        /// Gets or sets the image Id.
        /// </summary>
        /// <value>
        /// The image Id.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the original size image dimensions.
        /// </summary>
        /// <value>
        /// The image dimensions.
        /// </value>
        public ImageDimensions RawDimensions { get; set; }

        /// <summary>
        /// Gets or sets the resized image dimensions.
        /// </summary>
        /// <value>
        /// The image dimensions.
        /// </value>
        public ImageDimensions ResizedDimensions { get; set; }

        /// <summary>
        /// Gets or sets the thumbnail dimensions.
        /// </summary>
        /// <value>
        /// The image dimensions.
        /// </value>
        public ImageDimensions ThumbnailDimensions { get; set; }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>
        /// The caption.
        /// </value>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether hidden.
        /// </summary>
        /// <value>
        /// <c>true</c> if hidden; otherwise, <c>false</c>.
        /// </value>
        public bool Hidden { get; set; }

        /// <summary>
        /// Gets the raw URL for image.
        /// </summary>
        /// <value>
        /// The raw URL for image.
        /// </value>
        public Uri RawImageUrl
        {
            // A new relative Uri is built on every read, so changes to RawDimensions or Title show
            // up at once. It has to be combined with the gallery host before it can be requested.
            get
            {
                // RawDimensions must be set before this is read, or a NullReferenceException is
                // thrown. With FileName "42" and Title "cat.jpg" the result is "/d/42-1/cat.jpg".
                return new Uri(string.Format(System.Globalization.CultureInfo.CurrentCulture, "/d/{0}-1/{1}", this.RawDimensions.FileName, this.Title), UriKind.Relative);
            }
        }

        /// <summary>
        /// Gets or sets the extension.
        /// </summary>
        /// <value>
        /// The extension.
        /// </value>
        public string Extension { get; set; }

        /// <summary>
        /// Gets or sets the versions.
        /// </summary>
        /// <value>
        /// The versions.
        /// </value>
        public Collection<ImageDimensions> ResizedVersion { get; set; }

        /// <summary>
        /// Gets or sets the clicks.
        /// </summary>
        /// <value>
        /// The clicks.
        /// </value>
        public int Clicks { get; set; }
    }
}
