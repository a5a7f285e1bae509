namespace VeldeRix.Gallery2.Protocol
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Fetch Album Response.
    /// </summary>
    public class FetchAlbumImagesResponse : G2Response
    {
        /// <summary>
        /// Initializes a new instance of the FetchAlbumResponse class.
        /// </summary>
        /// <param name="result">Result of the request.</param>
        public FetchAlbumImagesResponse(Collection<string> result) : base(result)
        {
        }

        /// <summary>
        /// Gets Status
        /// </summary>
        public new Status Status
        {
            get { return base.Status; }
        }

        /// <summary>
        /// Gets Status Text
        /// </summary>
        public new string StatusText
        {
            get { return base.StatusText; }
        }

        /// <summary>
        /// Gets Album Name.
        /// </summary>
        public new string AlbumName
        {
            get { return base.AlbumName; }
        }

        /// <summary>
        /// Gets Extra Fields.
        /// </summary>
        public new Collection<string> ExtraFields
        {
            get { return base.ExtraFields; }
        }

        /// <summary>
        /// Gets Images.
        /// </summary>
        public new Collection<Image> Images
        {
            get { return base.Images; }
        }
    }
}
