/*
 * Republishes the base reply's protected ServerVersion as public on log-on replies.
 */
using System.Collections.ObjectModel;

namespace VeldeRix.Gallery2.Protocol
{
	public partial class LogOnResponse
	{
		public new string ServerVersion
		{ 
			get { return base.ServerVersion; }
		}
	}
}
