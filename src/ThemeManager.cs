using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Sage.Diagnostics;
using Sage.UI.WindowsAPI;

namespace Sage.UI.AppShell {
	/// <summary>
	/// Provides services to applications for finding and loading themes
	/// </summary>
    [ComVisible( false )]
    public class ThemeManager : MarshalByRefObject, IThemeManager {
        #region Construction
        /// <summary>
        /// Creates a theme manager with the folder of this assembly as the default theme folder
        /// </summary>
        public ThemeManager() {
            // Themes default to the folder holding this assembly until ThemeFolder is set.
            _themeFolder = Path.GetDirectoryName( GetType().Assembly.Location );
        }
        #endregion
        
        #region Properties
        public string ThemeFolder {
            get { return _themeFolder; }
            set {
                // Only existence is checked at assignment; a folder removed later makes the
                // listing and loads fail then.
                if ( !Directory.Exists( value ) ) {
                    string message  = string.Format( CultureInfo.CurrentCulture, "Invalid theme folder: {0}", value );
                    EventLogger.WriteMessage( GetType().Name, message, MessageType.Error );
                    throw new ArgumentException( message, "ThemeFolder" );
                }
                _themeFolder = value;
            }
        }
        #endregion
        
        #region Public Methods
        /// <summary>
        /// List all available themes.
        /// </summary>
        /// <returns>An XML string of themes</returns>
        public string GetThemeList() {
            DirectoryInfo inf = new DirectoryInfo( ThemeFolder );
            StringWriter sw = new StringWriter();
            XmlTextWriter xtw = new XmlTextWriter( sw );

            xtw.WriteStartElement( "Themes" );
            foreach ( FileInfo fileInfo in inf.GetFiles( "*.vtf" ) ) {
                xtw.WriteStartElement( "Theme" );
                xtw.WriteAttributeString( "Name", Path.GetFileNameWithoutExtension( fileInfo.Name ) );
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();

            return sw.ToString();
        }


        /// <summary>
        /// Get information for a particular theme.
        /// </summary>
        /// <param name="themeName">The name of the theme</param>
        /// <returns>An ITheme data object describing the theme</returns>
        public ITheme GetTheme( string themeName ) {
            ArgumentValidator.ValidateNonEmptyString( themeName, "themeName", "ThemeManager" );

            // Only change themes if we're using a low color desktop
            if ( UseLowColorTheme() ) {
                // Falls back to the requested name when no "LowColor" file exists, e.g. "Blue"
                // becomes "LowColorBlue" only if LowColorBlue.vtf is present.
                themeName = GetLowColorThemeName( themeName );
            }

            ITheme theme = null;
            // The cache is keyed by the resolved name, so full-colour and low-colour variants are
            // cached separately; remote clients call on several threads, so it is locked.
            lock ( _loadedThemes.SyncRoot ) {
                if ( _loadedThemes.Contains( themeName ) ) {
                    theme = (ITheme)_loadedThemes[ themeName ];
                } else {
                    theme = LoadTheme( themeName );
                }
            }

            if ( theme == null ) {
                string message = string.Format( CultureInfo.CurrentCulture, "The theme: {0}, was not found", themeName );
                EventLogger.WriteMessage( "ThemeManager", message, MessageType.Error );
                throw new InvalidOperationException( message );
            }

            return theme;
        }

        /// <summary>
        /// Overriden to ensure indefinite life
        /// </summary>
        public override object InitializeLifetimeService() {
            return null;
        }
        #endregion

        #region Private Methods
        private string GetLowColorThemeName( string baseThemeName ) {
            string themeName = baseThemeName;
            string lowColorTheme = "LowColor" + baseThemeName;
            if ( File.Exists( GetThemePath( lowColorTheme ) ) ) {
                themeName = lowColorTheme;
            }
            return themeName;
        }

        private string GetThemePath( string themeName ) {
            // For folder "C:\Themes" and name "Blue" this gives "C:\Themes\Blue.vtf".
            return string.Format( CultureInfo.CurrentCulture, "{0}\\{1}.vtf", ThemeFolder, themeName );
        }

        /// <summary>
        /// Loads the information for a theme.
        /// </summary>
        /// <param name="themeName">The name of the theme to load</param>
        /// <returns>A theme object</returns>
        private ITheme LoadTheme( string themeName ) {
            // select the theme from the available ones in the theme folder
            string themeFile = GetThemePath( themeName );

            // parse the xml
            Theme theme = new Theme();
            try {
                // A missing or unparsable file throws and is logged, returning null.
                theme.Load( themeFile );
                _loadedThemes.Add( themeName, theme );
                return theme;
            } catch ( Exception exception ) {
                string message = string.Format( CultureInfo.CurrentCulture, "Error loading string. Details: {0}", exception.Message );
                EventLogger.WriteMessage( "ThemeManager", message, MessageType.Error );
            }
            return null;
        }

        /// <summary>
        /// Checks to see if the user is using a low color desktop
        /// </summary>
        private bool UseLowColorTheme() {
            return Gdi32.LowColorDesktop();
        }
        #endregion
        
        #region Private Fields
        private readonly SortedList _loadedThemes = new SortedList();
        private string _themeFolder = null;
        #endregion
    }
}
