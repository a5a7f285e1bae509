namespace VeldeRix.Gallery2.Protocol
{
    /// <summary>
    /// Log On Response.
    /// </summary>
    public partial class LogOnResponse : G2Response
    {
        /// <summary>
        /// Container Result.
        /// </summary>
        /// <param name="result">Result from execute.</param>
        public LogOnResponse(System.Collections.ObjectModel.Collection<string> result) : base(result)
        {
        }

        /// <summary>
        /// Gets Status.
        /// </summary>
        public new Status Status {
            get
            {
                // Check this before using AuthToken. After a failed logon, the token may not be
                // usable.
                return base.Status;
            }
        }

        /// <summary>
        /// Gets Status Text.
        /// </summary>
        public new string StatusText {
            get
            {
                return base.StatusText;
            }
        }

        /// <summary>
        /// GET Auth Token.
        /// </summary>
        public new string AuthToken {
            get
            {
                // Because of new, only callers holding a LogOnResponse see this token. Pass it to
                // the other Actions calls that take an authToken.
                return base.AuthToken;
            }
        }
    }
}
