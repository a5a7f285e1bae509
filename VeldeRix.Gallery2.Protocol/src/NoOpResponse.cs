namespace VeldeRix.Gallery2.Protocol
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// NoOp Response.
    /// </summary>
    public class NoOpResponse : G2Response
    {
        /// <summary>
        /// Initializes a new instance of the NoOpResponse Class.
        /// </summary>
        /// <param name="result">Result of the request.</param>
        public NoOpResponse(Collection<string> result) : base(result)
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
