using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Sage.Remoting;
using Xunit;

// The tests publish under the same names and switch the process's DISPLAY, so they run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Sage.UI.AppShell.Tests {
    /// <summary>
    /// Publishes service objects as the desktop shell does, on the IPC port DataStoreUrlReader names,
    /// and withdraws them after each test
    /// </summary>
    public abstract class ShellTest : IDisposable {
        static ShellTest() {
            ChannelServices.RegisterChannel( new IpcServerChannel( DataStoreUrlReader.PORT_NAME ), false );
        }

        protected void Publish( MarshalByRefObject service, string uri ) {
            RemotingServices.Marshal( service, uri );
            _published.Add( service );
        }

        public void Dispose() {
            foreach ( MarshalByRefObject service in _published ) {
                RemotingServices.Disconnect( service );
            }
        }

        private readonly List<MarshalByRefObject> _published = new List<MarshalByRefObject>();
    }
}
