using System.Diagnostics;
using System.Globalization;
using Sage.Remoting;

namespace Sage.Messaging {
    /// <summary>
    /// Fills a name template with the current Windows session id, so the names differ per session
    /// </summary>
    public class MessagingHostFormatter : IFormatter {
        #region Public Methods
        /// <summary>
        /// Fills the {0} placeholder of the template with the current Windows session id
        /// </summary>
        public string Format( string template ) {
            return string.Format( CultureInfo.InvariantCulture, template, Process.GetCurrentProcess().SessionId );
        }
        #endregion
    }
}
