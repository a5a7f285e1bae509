using System.Collections.ObjectModel;

namespace VeldeRix.Gallery2.Protocol
{
	/// <summary>
	/// Republishes only the status, status text and image properties of the reply, hiding every
	/// other G2Response member behind this narrower type.
	/// </summary>
	public class ImagePropertiesResponse : G2Response
	{
		public ImagePropertiesResponse( Collection<string> result ) : base( result )
		{
		}
		
		public new Status Status
		{ 
			get { return base.Status; }
		}
		
		public new string StatusText
		{ 
			get { return base.StatusText; }
		}
		
		public new Image Image 
		{ 
			get { return base.Image; }
		}
	}
}
