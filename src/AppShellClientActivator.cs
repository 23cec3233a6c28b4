/*
 * Hands out remoting proxies to the desktop shell's window manager, global data store, theme
 * manager and broadcast channel. Each constructor fixes a formatter, builds a URL reader from it
 * and registers the pipe channel, so the proxy properties can resolve their URLs through the
 * reader. Every proxy property passes a URI template to the reader and hands the URL to
 * Activator.GetObject. The matching Uri properties return that same template run through the
 * formatter.
 */
using System;
using Sage.Remoting;
using Sage.Messaging;

namespace Sage.UI.AppShell {
    /// <summary>
    /// Provides direct access to the Sage Message Engine Desktop Shell Services from extenal processses
    /// </summary>
    public class AppShellClientActivator
    {
        #region Public Construction
        /// <summary>
        /// Creates an activator for Desktop Shell Services available to the current Windows Session using the standard messaging formatter
        /// </summary>
        public AppShellClientActivator() {
            _formatter = new MessagingHostFormatter();
            _urlReader = new DataStoreUrlReader( _formatter );
            // Registering in the constructor puts the channel in place before any proxy property
            // is read.
            ChannelRegistrar.RegisterPipe();
        }

        /// <summary>
        /// Creates an activator for Desktop Shell Services within the current Windows Session using the specified formatter
        /// </summary>
        public AppShellClientActivator( IFormatter formatter ) {
            // This formatter feeds both the URL reader and the Uri properties, so both derive
            // names from the same templates.
            _formatter = formatter;
            _urlReader = new DataStoreUrlReader( _formatter );
            ChannelRegistrar.RegisterPipe();
        }
        #endregion

        #region Public Properties
        public IDesktopWindowManager DesktopWindowManager {
            // Each read builds a new proxy. Activator.GetObject does not contact the remote side,
            // so a wrong or unreachable URL fails only when a proxy member is first called.
            get { return (IDesktopWindowManager)Activator.GetObject( typeof( IDesktopWindowManager ), _urlReader.GetUrl( APPLICATION_WINDOW_MANAGER_URI ) ); }
        }

        public string DesktopWindowManagerUri {
            get { return _formatter.Format( APPLICATION_WINDOW_MANAGER_URI ); }
        }

        public IGlobalDataStore GlobalDataStore {
            get { return (IGlobalDataStore)Activator.GetObject( typeof( IGlobalDataStore ), _urlReader.GetUrl( APPLICATION_GLOBAL_DATA_STORE_URI ) ); }
        }

        public string GlobalDataStoreUri {
            get { return _formatter.Format( APPLICATION_GLOBAL_DATA_STORE_URI ); }
        }

        public IThemeManager ThemeManager {
            get { return (IThemeManager)Activator.GetObject( typeof( IThemeManager ), _urlReader.GetUrl( APPLICATION_THEME_MANAGER_URI ) ); }
        }

        public string ThemeManagerUri {
            get { return _formatter.Format( APPLICATION_THEME_MANAGER_URI ); }
        }

        public IMessageBoard BroadcastChannel {
            get { return (IMessageBoard)Activator.GetObject( typeof( IMessageBoard ), _urlReader.GetUrl( APPLICATION_BROADCAST_CHANNEL_URI ) ); }
        }

        public string BroadcastChannelUri {
            get { return _formatter.Format( APPLICATION_BROADCAST_CHANNEL_URI ); }
        }
        #endregion

        #region Private Fields
        private IUrlReader _urlReader;
        private IFormatter _formatter;
        /// <summary>
        /// Each template keeps a {0} placeholder, which is left to the formatter or URL reader to
        /// fill.
        /// </summary>
        private static readonly string APPLICATION_WINDOW_MANAGER_URI = "TMBS_APPLICATION{0}_WINDOW_LAUNCHER.REM";
        private static readonly string APPLICATION_BROADCAST_CHANNEL_URI = "TMBS_APPLICATION{0}_BROADCAST_CHANNEL.REM";
        private static readonly string APPLICATION_GLOBAL_DATA_STORE_URI = "TMBS_APPLICATION{0}_GLOBAL_DATA_STORE.REM";
        private static readonly string APPLICATION_THEME_MANAGER_URI = "TMBS_APPLICATION{0}_THEME_MANAGER.REM";
        #endregion
    }
}
