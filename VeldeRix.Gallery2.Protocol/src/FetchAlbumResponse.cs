namespace VeldeRix.Gallery2.Protocol
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Fetch Album Response.
    /// </summary>
    public class FetchAlbumResponse : G2Response
    {
        /// <summary>
        /// Initializes a new instance of the FetchAlbumResponse class.
        /// </summary>
        /// <param name="result">Result of the request.</param>
        public FetchAlbumResponse(Collection<string> result) : base(result)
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
        /// Gets Albums
        /// </summary>
        public new Collection<Album> Albums
        {
            get { return base.Albums; }
        }

        /// <summary>
        /// Gets True if the user can create an album at the root level.
        /// </summary>
        public new bool CanCreateRoot
        {
            get
            {
                return base.CanCreateRoot;
            }
        }
    }
}
