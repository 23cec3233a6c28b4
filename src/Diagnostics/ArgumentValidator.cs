using System;
using System.Globalization;

namespace Sage.Diagnostics {
    /// <summary>
    /// Checks arguments, logging each invalid one through EventLogger before it is thrown
    /// </summary>
    public static class ArgumentValidator {
        #region Public Methods
        /// <summary>
        /// Checks that a reference is not null
        /// </summary>
        /// <param name="value">The argument to check</param>
        /// <param name="name">The name of the argument</param>
        /// <param name="source">The event log source the error is written under</param>
        /// <exception cref="System.ArgumentNullException">value is null</exception>
        public static void ValidateNonNullReference( object value, string name, string source ) {
            if ( value == null ) {
                string message = string.Format( CultureInfo.CurrentCulture, "The argument {0} must not be null", name );
                EventLogger.WriteMessage( source, message, MessageType.Error );
                throw new ArgumentNullException( name, message );
            }
        }

        /// <summary>
        /// Checks that a string is neither null nor empty
        /// </summary>
        /// <param name="value">The argument to check</param>
        /// <param name="name">The name of the argument</param>
        /// <param name="source">The event log source the error is written under</param>
        /// <exception cref="System.ArgumentException">value is null or empty</exception>
        public static void ValidateNonEmptyString( string value, string name, string source ) {
            ValidateNonNullReference( value, name, source );
            if ( value.Length == 0 ) {
                string message = string.Format( CultureInfo.CurrentCulture, "The argument {0} must not be empty", name );
                EventLogger.WriteMessage( source, message, MessageType.Error );
                throw new ArgumentException( message, name );
            }
        }
        #endregion
    }
}
