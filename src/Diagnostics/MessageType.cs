using System.Diagnostics;

namespace Sage.Diagnostics {
    /// <summary>
    /// The kind of message written to the event log
    /// </summary>
    public enum MessageType {
        /// <summary>
        /// An error, written as an event log error entry
        /// </summary>
        Error = (int)EventLogEntryType.Error
    }
}
