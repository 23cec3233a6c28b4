namespace Sage.Remoting {
    /// <summary>
    /// Fills the {0} placeholder of a name template
    /// </summary>
    public interface IFormatter {
        /// <summary>
        /// Returns the template with its placeholder filled
        /// </summary>
        string Format( string template );
    }
}
