/*
 * Reads metadata attributes attached to enum members and to builder types, and turns them into
 * display text, units, number formats, availability rules, series ordering, aggregations and
 * calculation requirements. Almost every lookup follows one pattern. It finds the FieldInfo named
 * by the value's ToString, reads the first attribute of the wanted kind, and falls back to a fixed
 * default when there is none. IsPermitted keeps a static cache of the connected database's
 * version, shared by all callers, and GetTooltip and the one-argument IsPermitted both go through
 * it. A value with no named member, such as a combined flags value, gives no field, so these
 * lookups throw rather than fall back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorneLix.Licence;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.NRUtilities;
using Serilog;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;

namespace NEM_Review_Client
{
    public static class AttributeHandler
    {
		/// <summary>
		/// Returns the attribute's DisplayName, or the member name itself when the member has no
		/// DisplayNameAttribute.
		/// </summary>
		public static string GetDisplayName(Enum itemToDisplay)
		{
		    var fi = itemToDisplay.GetType().GetField(itemToDisplay.ToString());
		    var attribute = (DisplayNameAttribute)Attribute.GetCustomAttribute(fi, typeof(DisplayNameAttribute));

		    if (attribute != null)
		        return attribute.DisplayName;

		    return itemToDisplay.ToString();
		}
		/// <summary>
		/// The fallback here is the plain member name, not the display name, so a Resolution member
		/// without the attribute shows its identifier.
		/// </summary>
		public static string GetAdjective(Resolution itemToDisplay)
        {
            var fi = itemToDisplay.GetType().GetField(itemToDisplay.ToString());
            var attributes = (DisplayNameAttribute[])fi.GetCustomAttributes(typeof(DisplayNameAttribute), false);

            if (attributes != null && attributes.Any())
                return attributes.First().Adjective;

            return itemToDisplay.ToString();
		}

        /// <summary>
        /// When the attribute is missing this defers to GetDisplayName, which also finds no
        /// attribute, so the result is the member name.
        /// </summary>
        public static string GetPluralDisplayName(Enum itemToDisplay)
        {
            var fi = itemToDisplay.GetType().GetField(itemToDisplay.ToString());
            var attributes = (DisplayNameAttribute[])fi.GetCustomAttributes(typeof(DisplayNameAttribute), false);

            if (attributes != null && attributes.Any())
                return attributes.First().PluralDisplayName;

            return GetDisplayName(itemToDisplay);
        }

	  /// <summary>
	  /// Reverse of GetDisplayName. It returns the first member whose first DisplayNameAttribute
	  /// matches the text exactly, including case, and otherwise parses the text as a member name.
	  /// Enum.Parse throws ArgumentException when neither matches.
	  /// </summary>
	  public static Enum GetEnumFromDisplayName(string displayName, Type enumType)
	  {
	    foreach (FieldInfo fi in enumType.GetFields())
	    {
	      var attributes = (DisplayNameAttribute[])fi.GetCustomAttributes(typeof(DisplayNameAttribute), false);

	      if (attributes != null && attributes.Any())
	      {
	        if (attributes.First().DisplayName == displayName)
	        {
	          // Enum members are static fields, so the instance passed to GetValue is ignored and
	          // the member's own value comes back.
	          return (Enum)fi.GetValue(Enum.ToObject(enumType, 0));
	        }
	      }
	    }

      return (Enum)Enum.Parse(enumType, displayName);
	  }
      
		/// <summary>
		/// Unit.None means the data set declares no unit.
		/// </summary>
		public static Unit GetUnits(NRDataSet dataset) 
		{
			FieldInfo fi = typeof(NRDataSet).GetField(dataset.ToString());

			UnitAttribute[] attributes = (UnitAttribute[])fi.GetCustomAttributes(typeof(UnitAttribute), false);
			if (attributes != null && attributes.Length > 0)
			{
				return attributes[0].Unit;
			}

			return Unit.None;
		}

        /// <summary>
        /// Same lookup as the NRDataSet overload, applied to database object types.
        /// </summary>
        public static Unit GetUnits(DatabaseObjectTypes objectType)
        {
            FieldInfo fi = typeof(DatabaseObjectTypes).GetField(objectType.ToString());

            UnitAttribute[] attributes = (UnitAttribute[])fi.GetCustomAttributes(typeof(UnitAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Unit;
            }

            return Unit.None;
        }

        /// <summary>
        /// A data set counts as derived only when its attribute says so; no attribute means false.
        /// </summary>
        public static bool GetDerivedData(NRDataSet dataset)
        {
            FieldInfo fi = typeof(NRDataSet).GetField(dataset.ToString());

            DerivedDataAttribute[] attributes = (DerivedDataAttribute[])fi.GetCustomAttributes(typeof(DerivedDataAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].DerivedData;
            }

            return false;
        }

        public static Unit GetTotalUnits(NRDataSet dataset)
		{
			FieldInfo fi = typeof(NRDataSet).GetField(dataset.ToString());

			TotalUnitAttribute[] attributes = (TotalUnitAttribute[])fi.GetCustomAttributes(typeof(TotalUnitAttribute), false);
			if (attributes != null && attributes.Length > 0)
			{
				return attributes[0].TotalUnit;
		    }

		    return Unit.None;
		}

		/// <summary>
		/// Ignores any value ranges on the attributes and uses the first FormatAttribute only. "g"
		/// is the general .NET numeric format used when the unit has none.
		/// </summary>
		public static string GetFormat(Unit unit, bool decimals)
		{
			FieldInfo fi = typeof(Unit).GetField(unit.ToString());

			FormatAttribute[] attributes = (FormatAttribute[])fi.GetCustomAttributes(typeof(FormatAttribute), false);
			if (attributes != null && attributes.Length > 0)
			{
				if (decimals)
				{
					return attributes[0].FormatWithDecimals;
				}
				else
				{
					return attributes[0].FormatString;
				}
			}

			return "g";
		}

        /// <summary>
        /// With exactly one FormatAttribute its range is not checked. With several, the first whose
        /// range holds the value wins, the lower bound inclusive and the upper exclusive. For
        /// example, with ranges 0–1000 and 1000–max, a value of 1000 takes the second format. No
        /// attributes, no matching range, or a NaN value (every comparison false) gives "g".
        /// </summary>
        public static string GetFormat(Unit unit, bool decimals, double value)
        {
            FieldInfo fi = typeof(Unit).GetField(unit.ToString());

            FormatAttribute[] attributes = (FormatAttribute[])fi.GetCustomAttributes(typeof(FormatAttribute), false);

            if (attributes.Length == 1)
            {
                if (!decimals)
                {
                    return attributes[0].FormatString;
                }
                return attributes[0].FormatWithDecimals;
            }
            else
            {
                foreach (FormatAttribute att in attributes)
                {
                    if (att.MinValueCondition <= value
                        && att.MaxValueCondition > value)
                    {
                        if (!decimals)
                        {
                            return att.FormatString;
                        }
                        return att.FormatWithDecimals;
                    }
                }

            }

            return "g";
        }

        /// <summary>
        /// Only strict subclasses of GraphBuilder are accepted. ModelsAttribute is searched with
        /// inheritance, so a base class's models count. Unlike IsPermitted, a type with no
        /// ModelsAttribute is not permitted.
        /// </summary>
        public static bool ProjectPermitted(Type projectBuilderType)
        {
            if (!projectBuilderType.IsSubclassOf(typeof(GraphBuilder)))
            {
                throw new ArgumentException("Type is not a subclass of Project Builder");
            }

            var models = (ModelsAttribute[])projectBuilderType.GetCustomAttributes(typeof(ModelsAttribute), true);

            return models.Any(att => att.ModelContains(Program.Model));
        }

        /// <summary>
        /// An item that fails IsPermitted shows its reason in place of its description. When the
        /// version check throws, the reason stays empty, so the tooltip is empty too.
        /// </summary>
        public static string GetTooltip(Enum item)
        {
            string reason;
            if (!IsPermitted(item, out reason))
            {
                return reason;
            }
            FieldInfo fi = item.GetType().GetField(item.ToString());

            DescriptionAttribute att = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

            if (att != null)
            {
                return att.Description;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same check as the two-argument overload, with the reason thrown away.
        /// </summary>
        public static bool IsPermitted(Enum itemToCheck)
        {
            string reason;
            return IsPermitted(itemToCheck, out reason);
        }

        /// <summary>
        /// Taken from the first item that needs it and refreshed when the database in use changes.
        /// </summary>
        private static Version _cachedCurrentDBVersion;

        /// <summary>
        /// Database the cached version was read from. A different database in use forces the
        /// version to be read again.
        /// </summary>
        private static DatabaseType _cachedDBInUse;

        /// <summary>
        /// A version requirement is checked first, and when present it alone decides the result;
        /// ModelsAttribute is then never consulted. Items with neither attribute are permitted with
        /// an empty reason.
        /// </summary>
        public static bool IsPermitted(Enum itemToCheck, out string reason)
        {
            ILogger logger = Log.ForContext(typeof(AttributeHandler));
            reason = string.Empty;
            FieldInfo fi = itemToCheck.GetType().GetField(itemToCheck.ToString());

            var attribute = (DatabaseVersionRequiredAttribute)Attribute.GetCustomAttribute(fi, typeof(DatabaseVersionRequiredAttribute));

            if (attribute != null)
            {
                try
                {
                    // Read on every call, inside the try, so a failure to find the database in use
                    // also ends in "not permitted".
                    DatabaseType dbInUse = DatabaseController.GetDatabaseInUse();
                    if (_cachedCurrentDBVersion == null || _cachedDBInUse != dbInUse)
                    {
                        logger.Information("Caching the version of the currently connected database.");

                        DatabaseStatus currentDB = DatabaseStatus.GetDBStatus(dbInUse);

                        _cachedCurrentDBVersion = currentDB.GetVersion();
                        _cachedDBInUse = dbInUse;
                    }

                    // Version compares each component as a number. A cached 3.2 against a required
                    // 3.10 is lower, so the item is refused.
                    bool versionPermitted = _cachedCurrentDBVersion >= attribute.DatabaseVersionRequired;

                    if (!versionPermitted)
                    {
                        reason = $"{GetDisplayName(itemToCheck)} is not permitted because the current database version [{_cachedCurrentDBVersion}] does not meet the "
                            + $"minimum version required [{attribute.DatabaseVersionRequired}].";
                    }

                    return versionPermitted;
                }
                catch (Exception ex)
                {
                    logger.Warning(ex, "{ItemToCheck} is not permitted because error occurred during database version validation.", GetDisplayName(itemToCheck));
                    // Any failure while reading the database version counts as not permitted. The
                    // cache is not updated, so the next call tries again.
                    return false;
                }
            }
      
            // Program.Model throws when the licence product matches no model. That call sits
            // outside the try, so its exception reaches the caller.
            var models = (ModelsAttribute)Attribute.GetCustomAttribute(fi, typeof(ModelsAttribute));
            if (models != null)
            {
                bool modelPermitted = models.ModelContains(Program.Model);

                if (!modelPermitted)
                {
                    reason = $"{GetDisplayName(itemToCheck)} is not permitted because the current model [{Program.Model}]"
                        + $" is not on the list of allowed models [{models.AllowedModelsAsString()}]";
                }

                return modelPermitted;
            }

            return true;
        }

		public static string GetSeriesOptionName(NRDataSet itemToDisplay)
		{
			FieldInfo fi = typeof(NRDataSet).GetField(itemToDisplay.ToString());

			SeriesOptionAttribute[] attributes = (SeriesOptionAttribute[])fi.GetCustomAttributes(typeof(SeriesOptionAttribute), false);

			if (attributes != null && attributes.Length > 0)
			{
				return attributes[0].SeriesOptionName;
			}

			return string.Empty;
		}

		/// <summary>
		/// Items without the attribute get int.MaxValue, so an ascending sort places them after
		/// every positioned item.
		/// </summary>
		public static int GetSeriesOptionPosition(NRDataSet itemToDisplay)
		{
			FieldInfo fi = typeof(NRDataSet).GetField(itemToDisplay.ToString());

			SeriesOptionAttribute[] attributes = (SeriesOptionAttribute[])fi.GetCustomAttributes(typeof(SeriesOptionAttribute), false);

			if (attributes != null && attributes.Length > 0)
			{
				return attributes[0].Possition;
			}

			return int.MaxValue;
		}

        /// <summary>
        /// A resolution without the attribute allows every Aggregation value.
        /// </summary>
        public static Aggregation[] GetValidAggregationsForResolution(Resolution resolution)
        {
			FieldInfo fi = resolution.GetType().GetField(resolution.ToString());

			ValidAggregationsAttribute[] attributes = (ValidAggregationsAttribute[])fi.GetCustomAttributes(typeof(ValidAggregationsAttribute), false);

			if (attributes != null && attributes.Length > 0)
			{
				return attributes[0].ValidAggregations;
			}

			return ((Aggregation[])Enum.GetValues(typeof(Aggregation)));
		}
      
        /// <summary>
        /// Gets the types of information that are required by the DataSet given
        /// in the parameters.
        /// </summary>
        /// <param name="dataSet">The DataSet to check.</param>
        /// <returns>A list of types that are required.</returns>
        public static List<DatabaseObjectTypes> RequiredInformationToCalculate(NRDataSet dataSet)
        {
            // Only the first RequiresInformationAttribute is used; without one, a new empty list
            // means nothing is required.
            FieldInfo fi = dataSet.GetType().GetField(dataSet.ToString());

            RequiresInformationAttribute[] attributes = (RequiresInformationAttribute[])fi.GetCustomAttributes(typeof(RequiresInformationAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].RequiredInformation;
            }

            return new List<DatabaseObjectTypes>();
        }

        /// <summary>
        /// Builds one condition per DataIsAvailableIfAttribute, copying its fields across. A data
        /// set with no such attributes yields an empty list.
        /// </summary>
        public static List<DataSetSelectableCondition> GetConditionsRequiredToCalculate(NRDataSet dataSet)
        {
            FieldInfo fi = dataSet.GetType().GetField(dataSet.ToString());
            var attributes = (DataIsAvailableIfAttribute[])fi.GetCustomAttributes(typeof(DataIsAvailableIfAttribute), false);

            var conditions = new List<DataSetSelectableCondition>();

            foreach (var att in attributes)
            {
                var newCondition = new DataSetSelectableCondition();
                newCondition.RequiredInformation = att.RequiredDBType;
                newCondition.TestOnDBObject = att.ConditionType;
                newCondition.TestDBObjectType = att.ConditionalDBType;
                newCondition.ValuesToTestDBObjectAgainst = att.ValuesToCompareAgainst;
                
                // The single-value field takes the first of the listed values; with an empty list
                // it keeps its default.
                if (newCondition.ValuesToTestDBObjectAgainst.Count > 0)
                {
                    newCondition.ValueToTestDBObjectAgainst = newCondition.ValuesToTestDBObjectAgainst[0];
                }
                
                conditions.Add(newCondition);
            }

            return conditions;
        }

        /// <summary>
        /// Same construction as GetConditionsRequiredToCalculate, but from
        /// DataIsBlockedIfNotAttribute, so these conditions describe what blocks the calculation.
        /// </summary>
        public static List<DataSetSelectableCondition> GetConditionsThatWillBlockCalculation(NRDataSet dataSet)
        {
            FieldInfo fi = dataSet.GetType().GetField(dataSet.ToString());
            var attributes = (DataIsBlockedIfNotAttribute[])fi.GetCustomAttributes(typeof(DataIsBlockedIfNotAttribute), false);

            var conditions = new List<DataSetSelectableCondition>();

            foreach (var att in attributes)
            {
                var newCondition = new DataSetSelectableCondition();
                newCondition.RequiredInformation = att.RequiredDBType;
                newCondition.TestOnDBObject = att.ConditionType;
                newCondition.TestDBObjectType = att.ConditionalDBType;
                newCondition.ValuesToTestDBObjectAgainst = att.ValuesToCompareAgainst;
                
                if (newCondition.ValuesToTestDBObjectAgainst.Count > 0)
                {
                    newCondition.ValueToTestDBObjectAgainst = newCondition.ValuesToTestDBObjectAgainst[0];
                }
                
                conditions.Add(newCondition);
            }

            return conditions;
        }
	}
}
