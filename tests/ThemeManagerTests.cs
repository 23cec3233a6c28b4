/*
 * Tests ThemeManager against temporary folders of .vtf files. Each file wraps a Colors element
 * that names its own theme, so every returned section shows which file it came from. The tests
 * cover listing and loading, concurrent loading of the same theme, the exception each bad request
 * throws, and the choice of a LowColor file when the display is low-colour.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Xunit;

namespace Sage.UI.AppShell.Tests {
    public class ThemeManagerTests : ShellTest {
        [Fact]
        public void ThemeNamedInTheListIsLoaded() {
            IThemeManager themes = PublishThemeManager();
            themes.ThemeFolder = MakeThemeFolder( "Blue", "Red" );

            XmlDocument list = new XmlDocument();
            list.LoadXml( themes.GetThemeList() );
            // Names are sorted before comparing, so the order of the list is not relied on.
            string[] names = list.SelectNodes( "/Themes/Theme/@Name" ).Cast<XmlNode>().Select( name => name.Value ).OrderBy( name => name ).ToArray();
            Assert.Equal( new[] { "Blue", "Red" }, names );

            // After sorting, names[1] is "Red", so the Colors section must come from Red.vtf.
            Assert.Equal( Colors( "Red" ), themes.GetTheme( names[ 1 ] ).GetInfo( "Colors" ) );

            // Uses a ThemeManager directly rather than through a proxy, with 20 themes.
            ThemeManager shellThemes = new ThemeManager { ThemeFolder = MakeThemeFolder( Enumerable.Range( 0, 20 ).Select( theme => "Theme" + theme ).ToArray() ) };
            for ( int theme = 0; theme < 20; theme++ ) {
                // Four parallel requests for the same unloaded theme test concurrent first loads;
                // the test passes as long as none of them throws.
                Parallel.For( 0, 4, request => shellThemes.GetTheme( "Theme" + theme ) );
            }
        }

        [Fact]
        public void InvalidRequestsThrow() {
            IThemeManager themes = PublishThemeManager();
            // A fresh GUID path under the temp folder is never created, so the folder does not
            // exist and setting it must throw.
            Assert.Throws<ArgumentException>( () => themes.ThemeFolder = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() ) );

            themes.ThemeFolder = MakeThemeFolder( "Blue" );
            Assert.Throws<InvalidOperationException>( () => themes.GetTheme( "Green" ) );
            // An unclosed <Theme> is not well-formed XML, so loading Broken must fail.
            File.WriteAllText( Path.Combine( themes.ThemeFolder, "Broken.vtf" ), "<Theme>" );
            Assert.Throws<InvalidOperationException>( () => themes.GetTheme( "Broken" ) );
            // Asking for a section the theme file lacks throws ArgumentException, not
            // InvalidOperationException.
            Assert.Throws<ArgumentException>( () => themes.GetTheme( "Blue" ).GetInfo( "Fonts" ) );
        }

        [Fact]
        public void LowColorDesktopLoadsTheLowColorThemeWhereThereIsOne() {
            IThemeManager themes = PublishThemeManager();
            themes.ThemeFolder = MakeThemeFolder( "Blue", "LowColorBlue", "Red" );

            string fullColorDisplay = Environment.GetEnvironmentVariable( "DISPLAY" );
            // Points DISPLAY at the low-colour display for the duration of the try block; the
            // finally block restores it even when an assertion fails.
            Environment.SetEnvironmentVariable( "DISPLAY", Environment.GetEnvironmentVariable( "LOW_COLOR_DISPLAY" ) );
            try {
                Assert.Equal( Colors( "LowColorBlue" ), themes.GetTheme( "Blue" ).GetInfo( "Colors" ) );
                // Red has no LowColorRed file, so it loads its own file.
                Assert.Equal( Colors( "Red" ), themes.GetTheme( "Red" ).GetInfo( "Colors" ) );
            } finally {
                Environment.SetEnvironmentVariable( "DISPLAY", fullColorDisplay );
            }
            // After the restore, Blue loads its own file again, so the test expects the low-colour
            // choice to be made on each request.
            Assert.Equal( Colors( "Blue" ), themes.GetTheme( "Blue" ).GetInfo( "Colors" ) );
        }

        private IThemeManager PublishThemeManager() {
            AppShellClientActivator activator = new AppShellClientActivator();
            Publish( new ThemeManager(), activator.ThemeManagerUri );
            return activator.ThemeManager;
        }

        private static string MakeThemeFolder( params string[] themeNames ) {
            string folder = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() );
            Directory.CreateDirectory( folder );
            foreach ( string themeName in themeNames ) {
                // Each file's whole content is <Theme> wrapped around that theme's Colors element.
                File.WriteAllText( Path.Combine( folder, themeName + ".vtf" ), "<Theme>" + Colors( themeName ) + "</Theme>" );
            }
            return folder;
        }

        private static string Colors( string themeName ) {
            return "<Colors From=\"" + themeName + "\" />";
        }
    }
}
