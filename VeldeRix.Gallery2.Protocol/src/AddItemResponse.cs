/*
 * Passes the raw result lines to G2Response and re-exposes its status, status text and item name
 * through hiding properties.
 */
using System.Collections.ObjectModel;

namespace VeldeRix.Gallery2.Protocol
{
	public class AddItemResponse : G2Response
	{
		public AddItemResponse( Collection<string> result ) : base( result )
		{
		}
		
		public new Status Status { get { return base.Status; } }
		
		public new string StatusText { get { return base.StatusText; } }
		
		public new string ItemName { get { return base.ItemName; } }
	}
}
