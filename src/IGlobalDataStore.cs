namespace Sage.UI.AppShell {
    /// <summary>
    /// A store of objects shared between the processes of a Windows session
    /// </summary>
    public interface IGlobalDataStore {
        /// <summary>
        /// Adds an object with the given ID to the store
        /// </summary>
        void AddData( string ID, object data );

        /// <summary>
        /// Updates the value of an existing object in the store
        /// </summary>
        void UpdateData( string ID, object data );

        /// <summary>
        /// Retrieves an object with the given ID from the store
        /// </summary>
        object GetData( string ID );

        /// <summary>
        /// Removes an object with the given ID from the store
        /// </summary>
        void RemoveData( string ID );

        /// <summary>
        /// Determines whether an object with the given ID exists in the store
        /// </summary>
        bool Contains( string ID );
    }
}
