using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Globalization;
using System.Runtime;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Lifetime;
using System.Xml;
using Sage.Diagnostics;

namespace Sage.UI.AppShell 
{
	/// <summary>
	/// Holds the XML data of a loaded theme.
	/// </summary>
	[ComVisible(false)]
	internal class Theme : MarshalByRefObject, ITheme 
	{	
		#region Construction
		public Theme() {
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Loads the data associated with a theme.
		/// </summary>
		/// <param name="themeFile">An absolute path to the theme file</param>
		public void Load( string themeFile ) 
		{
			// Check the validity of the theme file
			ValidateThemeFile( themeFile );

			// Load the document into the local xmldocument
			try 
			{
				// With no resolver, external DTDs and entities named in the theme file are not
				// fetched while loading.
				themeDocument.XmlResolver = null;
				// A parse failure is logged below and rethrown to the caller.
				themeDocument.Load( themeFile ); 
			}
			catch ( Exception exception )
			{
				string message = string.Format( CultureInfo.CurrentCulture, "Error loading {0}. Details: {1}", themeFile, exception.Message );
				EventLogger.WriteMessage( typeof( Theme ).Name, message, MessageType.Error );
				throw;
			}
		}

		/// <summary>
		/// Returns the XML string for a particular type of theme element
		/// </summary>
		/// <param name="type">The type of theme information</param>
		public string GetInfo( string type ) 
		{
			string document = null;

			// Get information
			// The descendant axis returns the first element of that name anywhere in the document;
			// type is placed into the XPath as given.
			XmlNode currentNode = themeDocument.SelectSingleNode( "//" + type );
			if ( null != currentNode )
			{
				document = currentNode.OuterXml;
			}

			// If the document wasn't set then show an error and fail
			if ( null == document )
			{
				string message = string.Format( CultureInfo.CurrentCulture, "No {0} element found in the theme", type );
				EventLogger.WriteMessage( "Theme", message, MessageType.Error );
				throw new ArgumentException( message, "type" );
			}

			return document;
		}

		/// <summary>
		/// Overriden to ensure indefinite life
		/// </summary>
		public override object InitializeLifetimeService() 
		{
			// A null lease keeps a cached theme usable by remote clients for as long as the
			// manager holds it.
			return null;
		}
		#endregion

		#region Private Methods
		private void ValidateThemeFile( string themeFile ) 
		{
			ArgumentValidator.ValidateNonEmptyString( themeFile, "themeFile", "Theme" );	

			if ( !File.Exists( themeFile ) ) 
			{
				string message = string.Format( CultureInfo.CurrentCulture, "Error loading theme. The file: {0} does not exist", themeFile );
                EventLogger.WriteMessage( "Theme", message, MessageType.Error );	
				throw new ArgumentException( message, "themeFile" );
			}
		}
        #endregion
        
        #region Private Fields
        private readonly XmlDocument themeDocument = new XmlDocument();
        #endregion
    }
}
