namespace Sage.UI.AppShell {
    /// <summary>
    /// The XML data of a loaded theme
    /// </summary>
    public interface ITheme {
        /// <summary>
        /// Returns the XML string for a particular type of theme element
        /// </summary>
        string GetInfo( string type );
    }
}
