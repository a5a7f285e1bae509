namespace VeldeRix.Gallery2.Protocol
{
    /// <summary>
    /// Move Album Response
    /// </summary>
    public class MoveAlbumResponse : G2Response
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="result">Raw result.</param>
        public MoveAlbumResponse(System.Collections.ObjectModel.Collection<string> result) : base(result)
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
    }
}
