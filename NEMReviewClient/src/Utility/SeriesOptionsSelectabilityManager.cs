/*
 * Decides whether a data set can be offered for an entity. It fetches from AttributeHandler the
 * conditions the data set needs and the conditions that stop it, then asks the entity about each
 * one. The entity qualifies only when it can meet every required condition and triggers no
 * blocking one.
 */
using NEM_Review_Client.NRDataTypes;
using System.Collections.Generic;

namespace NEM_Review_Client.Utility
{
    public static class SeriesOptionsSelectabilityManager
    {
        //This class will dynamically determine if DataSetSelectableConditions are met

        public static bool IsSeriesOptionSelectable(DatabaseEntity entity, NRDataSet dataSet)
        {
            List<DataSetSelectableCondition> DataAvailabilityConditions = AttributeHandler.GetConditionsRequiredToCalculate(dataSet);
            List<DataSetSelectableCondition> BlockingConditions = AttributeHandler.GetConditionsThatWillBlockCalculation(dataSet);
          
            bool isAvailable = DoesDBEntitySatisfyConditions(entity, DataAvailabilityConditions, BlockingConditions);

            return isAvailable;
        }

        /// <summary>
        /// Returns false at the first required condition that fails or the first blocking condition
        /// that triggers. All required conditions are checked before any blocking one, and two
        /// empty lists give true.
        /// </summary>
        public static bool DoesDBEntitySatisfyConditions(DatabaseEntity entity, List<DataSetSelectableCondition> DataAvailabilityConditions, List<DataSetSelectableCondition> BlockingConditions)
        {
            foreach (DataSetSelectableCondition condition in DataAvailabilityConditions)
            {
                bool entityCanCreateDataAsRequired = entity.IsAbleToCreateDataBasedOnCondition(condition);
                if (entityCanCreateDataAsRequired == false)
                {
                    return false;
                }
            }

            foreach (DataSetSelectableCondition condition in BlockingConditions)
            {

                bool entityWillBlockCalculation = entity.ShouldBlockDataBasedOnCondition(condition);
                if (entityWillBlockCalculation)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
