using NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.NRUtilities
{

    /// <summary>
    /// The main mapping delegate used throughout this class, the mapping function for Map(MapSingleValueDataTable, DataTable)
    /// </summary>
    /// <param name="dataValue">The passed in value of a row</param>
    /// <returns>The mapped value</returns>
    public delegate double MapSingleValueDelegate(double dataValue);

    /// <summary>
    /// The inverse mapping function used in DataTableOperations.Map, which maps a function and an original DataTable into a new DataTable
    /// </summary>
    /// <param name="previousValue">The previous value (or double.NaN if this is the first value in the table)</param>
    /// <param name="currentValue">The current value</param>
    /// <param name="nextValue">The next value (or double.NaN if this is the last value in the table)</param>
    /// <returns>A double that contains the result of the mapping</returns>
    public delegate double MapMultipleValuesDelegate(double previousValue, double currentValue, double nextValue);

    /// <summary>
    /// A delegate to enable the DefaultDatabaseEntityColorChanged event, which is fired
    /// when the default color mapping of DatabaseEntities is changed for whatever reason
    /// </summary>
    /// <param name="sender">The object that fired the event</param>
    /// <param name="e">Contains information about which DatabaseEntities were altered in some way</param>
    public delegate void DefaultDatabaseEntityColorsChangedEventHandler(object sender,
        DefaultDatabaseEntityColorsChangedEventArgs e);
}
