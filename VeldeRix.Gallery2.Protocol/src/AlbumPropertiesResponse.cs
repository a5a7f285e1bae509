namespace VeldeRix.Gallery2.Protocol
{
    /// <summary>
    /// Response of Albums Properties.
    /// </summary>
    public class AlbumPropertiesResponse : G2Response
    {
        /// <summary>
        /// Initializes a new instance of the AlbumPropertiesResponse class.
        /// </summary>
        /// <param name="result">Result Collection.</param>
        public AlbumPropertiesResponse(System.Collections.ObjectModel.Collection<string> result) : base(result)
        {
        }

        /// <summary>
        /// Gets Status.
        /// </summary>
        public new Status Status
        {
            // The new modifier hides the base member rather than overriding it, so code holding a
            // G2Response reference still reaches the base member, not this one.
            get { return base.Status; }
        }

        /// <summary>
        /// Gets Status Text.
        /// </summary>
        public new string StatusText
        {
            get { return base.StatusText; }
        }

        /// <summary>
        /// Gets Auto Resize.
        /// </summary>
        public new string AutoResize
        {
            // Passed through as a string, with no conversion, so callers parse it themselves.
            get { return base.AutoResize; }
        }

        /// <summary>
        /// Gets Max Size.
        /// </summary>
        public new string MaxSize
        {
            // Also left as a string, and may be empty.
            get { return base.MaxSize; }
        }

        /// <summary>
        /// Gets whether to add to beginning.
        /// </summary>
        public new bool AddToBeginning
        {
            // Unlike the two size values, this one is already a bool.
            get { return base.AddToBeginning; }
        }

        /// <summary>
        /// Gets Extra Fields.
        /// </summary>
        public new System.Collections.ObjectModel.Collection<string> ExtraFields
        {
            get { return base.ExtraFields; }
        }
    }
}
