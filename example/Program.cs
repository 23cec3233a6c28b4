/*
 * Connects to the shell's shared services through one AppShellClientActivator and uses each in
 * turn. It stores two global values and reads them back, lists the themes and prints the colours
 * of the first one listed, then prints the window manager and broadcast channel objects. Every
 * service is reached through a property of the same activator.
 */
using System;
using System.Xml;
using Sage.UI.AppShell;

namespace Example {
    /// <summary>
    /// Uses the desktop shell's services from another process through AppShellClientActivator
    /// </summary>
    internal static class Program {
        private static void Main() {
            AppShellClientActivator activator = new AppShellClientActivator();

            IGlobalDataStore store = activator.GlobalDataStore;
            store.AddData( "User", "Alice" );
            store.AddData( "Company", "Example Ltd" );
            Console.WriteLine( "User: {0}", store.GetData( "User" ) );
            Console.WriteLine( "Company: {0}", store.GetData( "Company" ) );

            string themeList = activator.ThemeManager.GetThemeList();
            Console.WriteLine( "Themes: {0}", themeList );
            XmlDocument themes = new XmlDocument();
            themes.LoadXml( themeList );
            // Takes the Name attribute of the first Theme element in document order, so whichever
            // theme the list puts first is the one whose Colors section gets printed.
            string themeName = themes.SelectSingleNode( "/Themes/Theme/@Name" ).Value;
            Console.WriteLine( "{0} colors: {1}", themeName, activator.ThemeManager.GetTheme( themeName ).GetInfo( "Colors" ) );

            Console.WriteLine( "Window manager: {0}", activator.DesktopWindowManager.ToString() );
            Console.WriteLine( "Broadcast channel: {0}", activator.BroadcastChannel.ToString() );
        }
    }
}
