namespace VeldeRix.Gallery2.Protocol
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// New Album Response.
    /// </summary>
    public class NewAlbumResponse : G2Response
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="result">Raw result.</param>
        public NewAlbumResponse(Collection<string> result) : base(result)
        {
        }

        /// <summary>
        /// Gets Status.
        /// </summary>
        public new Status Status { get { return base.Status; } }

        /// <summary>
        /// Gets Status Text.
        /// </summary>
        public new string StatusText { get { return base.StatusText; } }

        /// <summary>
        /// Gets Album Name.
        /// </summary>
        public new string AlbumName {  get { return base.AlbumName; } }
    }
}
