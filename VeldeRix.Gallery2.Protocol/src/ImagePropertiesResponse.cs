namespace VeldeRix.Gallery2.Protocol
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Image Properties Response.
    /// </summary>
    public partial class ImagePropertiesResponse : G2Response
    {
        /// <summary>
        /// Instantiates the Image Properties Response Object.
        /// </summary>
        public ImagePropertiesResponse(Collection<string> result) : base(result)
        {
        }

        /// <summary>
        /// Gets Status
        /// </summary>
        public new Status Status { get { return base.Status; } }

        /// <summary>
        /// Gets Status Text
        /// </summary>
        public new string StatusText { get { return base.StatusText; } }
        
        /// <summary>
        /// Gets Extra Fields
        /// </summary>
        public new Collection<string> ExtraFields
        {
            get { return base.ExtraFields; }
        }
    }
}
