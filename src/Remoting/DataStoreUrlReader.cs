using System.Globalization;

namespace Sage.Remoting {
    /// <summary>
    /// Gives the IPC URLs of the objects the desktop shell publishes
    /// </summary>
    public class DataStoreUrlReader : IUrlReader {
        #region Public Construction
        /// <summary>
        /// Creates a reader that names objects with the given formatter
        /// </summary>
        public DataStoreUrlReader( IFormatter formatter ) {
            _formatter = formatter;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the ipc:// URL of the object the shell publishes under the formatted template
        /// </summary>
        public string GetUrl( string uriTemplate ) {
            return string.Format( CultureInfo.InvariantCulture, "ipc://{0}/{1}", PORT_NAME, _formatter.Format( uriTemplate ) );
        }
        #endregion

        #region Public Fields
        /// <summary>
        /// The IPC port the desktop shell publishes its services on
        /// </summary>
        public const string PORT_NAME = "AppShellServices";
        #endregion

        #region Private Fields
        private IFormatter _formatter;
        #endregion
    }
}
