using System.Collections.ObjectModel;

namespace VeldeRix.Gallery2.Protocol
{
	/// <summary>
	/// Exposes the server version and auth token that a log-on reply carries, alongside status and
	/// text, by republishing the matching base members.
	/// </summary>
	public class LogOnResponse : G2Response
	{
		public LogOnResponse( Collection<string> result ) : base( result )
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
		
		public new string ServerVersion
		{ 
			get { return base.ServerVersion; }
		}
		
		public new string AuthToken
		{ 
			get { return base.AuthToken; }
		}
	}
}
