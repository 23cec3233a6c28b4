/*
 * Tests the global data store through a proxy that the activator returns after a fresh store is
 * published at its URI. One test walks through add, get, update, remove and contains. The other
 * checks that each rejected call throws an ArgumentException and writes exactly one error entry to
 * the Application event log.
 */
using System;
using System.Diagnostics;
using Xunit;

namespace Sage.UI.AppShell.Tests {
    public class GlobalDataStoreTests : ShellTest {
        [Fact]
        public void ItemsAreSharedThroughTheActivator() {
            IGlobalDataStore store = PublishStore();

            store.AddData( "first", "one" );
            // Values are objects, so an int goes in and comes back out as 2.
            store.AddData( "second", 2 );
            Assert.Equal( "one", store.GetData( "first" ) );
            Assert.Equal( 2, store.GetData( "second" ) );

            // An update may change the value's type, here from int to string.
            store.UpdateData( "second", "two" );
            Assert.Equal( "two", store.GetData( "second" ) );

            store.RemoveData( "first" );
            Assert.False( store.Contains( "first" ) );
            Assert.True( store.Contains( "second" ) );
        }

        [Fact]
        public void InvalidCallsThrowArgumentExceptionAndAreLogged() {
            IGlobalDataStore store = PublishStore();
            store.AddData( "first", "one" );

            // The rejected calls are a duplicate key, unknown keys for get, update and remove, an
            // empty key and a null value. ThrowsAny also accepts subclasses such as
            // ArgumentNullException.
            AssertRejectedAndLogged( () => store.AddData( "first", "again" ) );
            AssertRejectedAndLogged( () => store.GetData( "unknown" ) );
            AssertRejectedAndLogged( () => store.UpdateData( "unknown", "one" ) );
            AssertRejectedAndLogged( () => store.RemoveData( "unknown" ) );
            AssertRejectedAndLogged( () => store.AddData( "", "one" ) );
            AssertRejectedAndLogged( () => store.AddData( "second", null ) );
            // Failed calls must leave the existing entry untouched.
            Assert.Equal( "one", store.GetData( "first" ) );
        }

        private IGlobalDataStore PublishStore() {
            AppShellClientActivator activator = new AppShellClientActivator();
            Publish( new GlobalDataStore(), activator.GlobalDataStoreUri );
            return activator.GlobalDataStore;
        }

        private static void AssertRejectedAndLogged( Action call ) {
            // The log is made by the first entry written to it.
            int logged = EventLog.Exists( "Application" ) ? new EventLog( "Application" ).Entries.Count : 0;

            ArgumentException error = Assert.ThrowsAny<ArgumentException>( call );

            EventLogEntryCollection entries = new EventLog( "Application" ).Entries;
            // If 40 entries existed before the call, the new entry is at index 40 and the count
            // must be 41.
            Assert.Equal( logged + 1, entries.Count );
            Assert.Equal( "GlobalDataStore", entries[ logged ].Source );
            Assert.Equal( EventLogEntryType.Error, entries[ logged ].EntryType );
            // The exception message must begin with the text of the logged entry.
            Assert.StartsWith( entries[ logged ].Message, error.Message );
        }
    }
}
