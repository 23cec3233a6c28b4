using System.Diagnostics;

namespace Sage.Diagnostics {
    /// <summary>
    /// Writes messages to the system event log
    /// </summary>
    public static class EventLogger {
        #region Public Methods
        /// <summary>
        /// Writes a message to the event log under the given source
        /// </summary>
        /// <param name="source">The name the entry is written under</param>
        /// <param name="message">The text of the entry</param>
        /// <param name="type">The kind of entry</param>
        public static void WriteMessage( string source, string message, MessageType type ) {
            EventLog.WriteEntry( source, message, (EventLogEntryType)type );
        }
        #endregion
    }
}
