// Stand-in for the desktop shell, the host program that publishes the shell's services. It publishes
// the project's own GlobalDataStore and ThemeManager, and two plain objects for the window manager and
// the broadcast channel, on the IPC port DataStoreUrlReader names, until its standard input gives a line.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Sage.Messaging;
using Sage.Remoting;
using Sage.UI.AppShell;

namespace DesktopShell {
    internal class WindowManager : MarshalByRefObject, IDesktopWindowManager {
    }

    internal class MessageBoard : MarshalByRefObject, IMessageBoard {
    }

    internal static class Program {
        private static void Main( string[] args ) {
            ChannelServices.RegisterChannel( new IpcServerChannel( DataStoreUrlReader.PORT_NAME ), false );

            AppShellClientActivator names = new AppShellClientActivator();
            ThemeManager themeManager = new ThemeManager();
            if ( args.Length > 0 ) {
                themeManager.ThemeFolder = args[ 0 ];
            }
            RemotingServices.Marshal( new GlobalDataStore(), names.GlobalDataStoreUri );
            RemotingServices.Marshal( themeManager, names.ThemeManagerUri );
            RemotingServices.Marshal( new WindowManager(), names.DesktopWindowManagerUri );
            RemotingServices.Marshal( new MessageBoard(), names.BroadcastChannelUri );

            Console.WriteLine( "Desktop shell stand-in ready" );
            Console.ReadLine();
        }
    }
}
