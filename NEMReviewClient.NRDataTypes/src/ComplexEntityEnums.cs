namespace NEM_Review_Client.NRDataTypes
{
    /// <summary>
    /// Ids of the composite entities that stand for a fixed set of database rows.
    /// </summary>
    public static class ComplexEntityEnums
    {
        public enum DUID : long
        {
            Club = 0,
            LoadShedding = 1
        }
    }
}
