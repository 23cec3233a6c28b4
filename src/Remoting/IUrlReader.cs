namespace Sage.Remoting {
    /// <summary>
    /// Gives the URL of a remoted object
    /// </summary>
    public interface IUrlReader {
        /// <summary>
        /// Returns the URL of the object published under the formatted template
        /// </summary>
        string GetUrl( string uriTemplate );
    }
}
