/*
 * Checks that AppShellClientActivator builds its four service URIs through a formatter and that
 * its proxy properties reach objects published at those URIs. Each test publishes an object
 * through ShellTest.Publish and then reads it back through the matching activator property.
 */
using System;
using System.Diagnostics;
using Sage.Messaging;
using Sage.Remoting;
using Xunit;

namespace Sage.UI.AppShell.Tests {
    public class AppShellClientActivatorTests : ShellTest {
        [Fact]
        public void NamesComeFromTheFormatterAndProxiesUseThem() {
            AppShellClientActivator activator = new AppShellClientActivator( new TestFormatter() );
            // TestFormatter fills {0} with "Test", so the templates must hold {0} exactly where
            // the session id appears in the default names.
            Assert.Equal( "TMBS_APPLICATIONTest_WINDOW_LAUNCHER.REM", activator.DesktopWindowManagerUri );
            Assert.Equal( "TMBS_APPLICATIONTest_GLOBAL_DATA_STORE.REM", activator.GlobalDataStoreUri );
            Assert.Equal( "TMBS_APPLICATIONTest_THEME_MANAGER.REM", activator.ThemeManagerUri );
            Assert.Equal( "TMBS_APPLICATIONTest_BROADCAST_CHANNEL.REM", activator.BroadcastChannelUri );

            Publish( new GlobalDataStore(), activator.GlobalDataStoreUri );
            // A freshly published store holds nothing, so reading through the proxy shows it
            // reaches that new object.
            Assert.False( activator.GlobalDataStore.Contains( "first" ) );

            int session = Process.GetCurrentProcess().SessionId;
            // Without a formatter argument, the activator puts the current process's session id
            // where the formatter would have put its text.
            Assert.Equal( "TMBS_APPLICATION" + session + "_GLOBAL_DATA_STORE.REM", new AppShellClientActivator().GlobalDataStoreUri );
        }

        [Fact]
        public void WindowManagerAndBroadcastChannelReachThePublishedObjects() {
            AppShellClientActivator activator = new AppShellClientActivator();
            Publish( new WindowManager(), activator.DesktopWindowManagerUri );
            Publish( new MessageBoard(), activator.BroadcastChannelUri );

            // The test expects ToString to report the published class's type, which shows the call
            // reached that object.
            Assert.Equal( typeof( WindowManager ).ToString(), activator.DesktopWindowManager.ToString() );
            Assert.Equal( typeof( MessageBoard ).ToString(), activator.BroadcastChannel.ToString() );
        }

        /// <summary>
        /// Substitutes "Test" for {0} so the expected URIs are fixed strings.
        /// </summary>
        private class TestFormatter : IFormatter {
            public string Format( string template ) {
                return string.Format( template, "Test" );
            }
        }

        /// <summary>
        /// Derive from MarshalByRefObject so they can be published by reference; the test calls
        /// only ToString on them.
        /// </summary>
        private class WindowManager : MarshalByRefObject, IDesktopWindowManager {
        }

        private class MessageBoard : MarshalByRefObject, IMessageBoard {
        }
    }
}
