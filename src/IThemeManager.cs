namespace Sage.UI.AppShell {
    /// <summary>
    /// Finds and loads the themes of a theme folder
    /// </summary>
    public interface IThemeManager {
        /// <summary>
        /// The folder holding the theme files
        /// </summary>
        string ThemeFolder { get; set; }

        /// <summary>
        /// Lists all available themes as XML
        /// </summary>
        string GetThemeList();

        /// <summary>
        /// Gets a theme by its name
        /// </summary>
        ITheme GetTheme( string themeName );
    }
}
