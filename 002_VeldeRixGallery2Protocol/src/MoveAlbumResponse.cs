using System.Collections.ObjectModel;

namespace VeldeRix.Gallery2.Protocol
{
	/// <summary>
	/// Exposes only the status and status text that G2Response already holds for a move-album
	/// reply; the `new` members republish base members, so other base data stays out of this type's
	/// public surface.
	/// </summary>
	public class MoveAlbumResponse : G2Response
	{
		public MoveAlbumResponse( Collection<string> result ) : base( result )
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
	}
}
