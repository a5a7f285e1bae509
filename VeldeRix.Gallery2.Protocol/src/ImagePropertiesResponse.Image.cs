/*
 * Makes the inherited protected Image public on image-properties replies.
 */
using System.Collections.ObjectModel;

namespace VeldeRix.Gallery2.Protocol
{
	public partial class ImagePropertiesResponse
	{
		public new Image Image 
		{ 
			get { return base.Image; }
		}
	}
}
