namespace VeldeRix.Gallery2.Protocol
{
    /// <summary>
    /// Increment View Count Response.
    /// </summary>
    public class IncrementViewCountResponse : G2Response
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="result">Raw result.</param>
        public IncrementViewCountResponse(System.Collections.ObjectModel.Collection<string> result) : base(result)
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
