using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace Sage.Remoting {
    /// <summary>
    /// Registers the remoting channel the activators reach the desktop shell through
    /// </summary>
    public static class ChannelRegistrar {
        #region Public Methods
        /// <summary>
        /// Registers the IPC client channel for this process; later calls leave the first registration in place
        /// </summary>
        public static void RegisterPipe() {
            lock ( _syncRoot ) {
                if ( ChannelServices.GetChannel( PIPE_CHANNEL_NAME ) == null ) {
                    ChannelServices.RegisterChannel( new IpcClientChannel( PIPE_CHANNEL_NAME, new BinaryClientFormatterSinkProvider() ), false );
                }
            }
        }
        #endregion

        #region Private Fields
        private static readonly object _syncRoot = new object();
        private static readonly string PIPE_CHANNEL_NAME = "AppShellClientPipe";
        #endregion
    }
}
