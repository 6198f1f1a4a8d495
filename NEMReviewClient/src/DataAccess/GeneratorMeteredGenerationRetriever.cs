/*
 * Reuses GeneratorOutputRetriever's full query and aggregation path, but reads from the
 * UnitMeteredGen table and the MeteredGen columns, and is registered for the UnitMeteredGeneration
 * data set.
 */
namespace NEM_Review_Client.DataAccess
{
    using NEM_Review_Client.NRDataTypes;

    class GeneratorMeteredGenerationRetriever : GeneratorOutputRetriever
    {
        protected override string TableName
		{
            get
            {
                return "UnitMeteredGen";
            }
		}

        protected override string ColumnPrefix
        {
            get
            {
                return "MeteredGen";
            }
        }

        static GeneratorMeteredGenerationRetriever()
        {
            Register(typeof(GeneratorMeteredGenerationRetriever), NRDataSet.UnitMeteredGeneration);
        }
    }
}
