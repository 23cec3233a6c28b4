using System;
using System.Collections;
using System.Globalization;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using System.Runtime.InteropServices;
using Sage.Diagnostics;

namespace Sage.UI.AppShell
{
	/// <summary>
	///  Implementation of IGlobalDataStore
	/// </summary>
	[ComVisible( false )]
	public class GlobalDataStore : MarshalByRefObject, IGlobalDataStore	
	{
		#region Public Construction	

		/// <summary>
		///  Provides a store of objects accessible via the application domain
		/// </summary>
		public GlobalDataStore() 
		{
		}
	
		#endregion construction

		#region Public methods
		/// <summary>
		///  Adds an object with the given ID to the Global Data store
		/// </summary>
		/// <param name="ID">unique identifier associated with the object</param>
		/// <param name="data">reference to the object to add</param>
		/// <exception cref="System.ArgumentException">arguments are invalid</exception>		
		public void AddData( string ID, Object data )	
		{
			// The key check and the Add below take the lock separately, so two callers with the
			// same new ID can both pass it; SortedList.Add then throws ArgumentException for the
			// second.
			ValidateNewID( ID );	
			ArgumentValidator.ValidateNonNullReference( data, "data", "GlobalDataStore" );

			//keep this synchronized since this is accessed by multiple processes
			lock ( _dataStore.SyncRoot )
			{
				_dataStore.Add( ID, data );
			}
		}

		/// <summary>
		///  Updates the value of an existing object in the Global Data Store
		/// </summary>
		/// <param name="ID">unique identifier associated with the object</param>
		/// <param name="data">reference to the object to update</param>
		/// <exception cref="System.ArgumentException">arguments are invalid</exception>		
		public void UpdateData( string ID, Object data )	
		{
			// Unlike AddData, this requires the key to exist already; it never creates a new
			// entry.
			ValidateContainedID( ID );	
			ArgumentValidator.ValidateNonNullReference( data, "data", "GlobalDataStore" );

			//keep this synchronized since this is accessed by multiple processes
			lock( _dataStore.SyncRoot )
			{
				_dataStore[ID] = data; 
			}
		}

		/// <summary>
		///  Retrieves an object with the given ID from the Global Data Store
		/// </summary>
		/// <param name="ID">unique identifier associated with the object</param>
		/// <exception cref="System.ArgumentException">arguments are invalid</exception>		
		public Object GetData( string ID ) 
		{
			// Throws ArgumentException for an unknown ID instead of returning null; call Contains
			// first when absence is expected.
			ValidateContainedID( ID );	
			Object data;
	
			//keep this synchronized since this is accessed by multiple processes
			lock ( _dataStore.SyncRoot )
			{
				data = _dataStore[ID];
			}		
	
			return data;
		}

		/// <summary>
		///  Removes an object with the given ID from the Global Data Store
		/// </summary>
		/// <param name="ID">unique identifier associated with the object</param>
		/// <exception cref="System.ArgumentException">arguments are invalid</exception>		
		public void RemoveData( string ID ) 
		{
			// The existence check and the removal take the lock separately, so a concurrent
			// RemoveData can empty the key in between; SortedList.Remove ignores a missing key.
			ValidateContainedID( ID );	

			//keep this synchronized since this is accessed by multiple processes
			lock ( _dataStore.SyncRoot )
			{
				_dataStore.Remove( ID );
			}
		}

		/// <summary>
		///  Determines whether the object with the specified ID exists in the Global Data Store.
		/// </summary>
		/// <param name="ID">unique identifier associated with the object</param>
		public bool Contains( string ID )
		{	
			bool containsID;	

			//keep this synchronized since this is accessed by multiple processes
			lock ( _dataStore.SyncRoot )
			{
				// Unlike the other methods, an unknown ID gives false here; a null ID makes
				// SortedList throw ArgumentNullException.
				containsID = _dataStore.ContainsKey( ID );
			}

			return containsID;
		}

		/// <summary>
		/// Overriden to ensure indefinite life
		/// </summary>
		public override object InitializeLifetimeService() 
		{
			// A null lease keeps the remoted store alive for the life of the hosting domain, so
			// its entries are not dropped when a lease would expire.
			return null;
		}

		#endregion

		#region Private methods

		private void ValidateNewID( string ID ) 
		{
			ArgumentValidator.ValidateNonEmptyString( ID, "ID", "GlobalDataStore" );
			
			lock ( _dataStore.SyncRoot )
			{
				if ( _dataStore.Contains( ID ) ) 
				{
					string message = "Data with this key already exists in the Global Data Store";
					EventLogger.WriteMessage( "GlobalDataStore", message, MessageType.Error );
					throw new ArgumentException( message, "ID" );
				}
			}
		}

		private void ValidateContainedID( string ID ) 
		{
			ArgumentValidator.ValidateNonEmptyString( ID, "ID", "GlobalDataStore" );
		
			lock ( _dataStore.SyncRoot )
			{		
				if ( !_dataStore.Contains( ID ) ) 
				{
					int processID = System.Diagnostics.Process.GetCurrentProcess().Id;
					string message = string.Format( CultureInfo.CurrentCulture, "No data with the ID of: {0} exists in the Global Data Store. \nProcess ID: {1}", ID, processID );
					EventLogger.WriteMessage( "GlobalDataStore", message, MessageType.Error );
					throw new ArgumentException( message, "ID" );
				}	
			}
		}
		#endregion

		#region Private Fields
		/// <summary>
		/// SortedList compares keys with the default comparer, so IDs are case-sensitive and kept
		/// in sorted order.
		/// </summary>
		private readonly SortedList _dataStore = new SortedList();
		#endregion
	}
}
