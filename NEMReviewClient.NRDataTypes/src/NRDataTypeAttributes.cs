/*
 * Attributes that attach fixed metadata to fields, and in one case to classes, read back through
 * properties. Most simply store their constructor arguments. ModelsAttribute alone computes
 * anything: it tests a Models mask against a value and lists the single-bit values the mask
 * contains. DatabaseVersionRequiredAttribute parses its string into a Version as it is
 * constructed.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace NEM_Review_Client.NRDataTypes
{

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class DisplayNameAttribute : Attribute
	{
		private readonly String displayName;
		private readonly String adjective;
		private readonly String pluralDisplayName;


		public DisplayNameAttribute(String displayName, String adjective, String pluralDisplayName)
		{
			this.displayName = displayName;
			this.adjective = adjective;
			this.pluralDisplayName = pluralDisplayName;
		}

		/// <summary>
		/// Omitted parts become String.Empty through this constructor chain rather than null.
		/// </summary>
		public DisplayNameAttribute(String displayName, String adjective) : this(displayName, adjective, String.Empty) { }

		public DisplayNameAttribute(String displayName) : this(displayName, String.Empty) { }

		public String DisplayName
		{
			get { return displayName; }
		}

		public String Adjective
		{
			get { return adjective; }
		}

		public String PluralDisplayName
		{
			get { return pluralDisplayName; }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class UnitAttribute : Attribute
	{
		private readonly Unit unit;

		public UnitAttribute(Unit unit)
		{
			this.unit = unit;
		}

		public Unit Unit
		{
			get { return unit; }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TotalUnitAttribute : Attribute
	{
		private readonly Unit totalUnit;

		public TotalUnitAttribute(Unit totalUnit)
		{
			this.totalUnit = totalUnit;
		}

		public Unit TotalUnit
		{
			get { return totalUnit; }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class DerivedDataAttribute : Attribute
	{
		private readonly Boolean derived;

		public DerivedDataAttribute(Boolean derived)
		{
			this.derived = derived;
		}

		public Boolean DerivedData
		{
			get { return derived; }
		}
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ModelsAttribute : Attribute
	{
		private readonly Models allowedModels;

		public ModelsAttribute(Models allowedModels)
		{
			this.allowedModels = allowedModels;
		}

		public Models AllowedModels
		{
			get { return allowedModels; }
		}

		public Boolean ModelContains(Models model)
		{
			// True when any bit of model is in the mask, so a combined model passes if it shares
			// just one bit; a zero model always gives false.
			return (AllowedModels & model) != 0;
		}

		public String AllowedModelsAsString()
		{
			StringBuilder sb = new StringBuilder();
			// Lists each single-tier value that overlaps the mask; zero and the chart-kind
			// combinations never match.
			foreach(Models model in Enum.GetValues(typeof(Models)))
			{
				// Example: if Models had values 1, 4 and a combined 5, and the mask was 5, then 5
				// & 4 = 4 rules out 5, while 1 and 4 pass both tests and are listed in ascending
				// order.
				if((AllowedModels & model) != 0 && (model & (model - 1)) == 0)
				{
					sb.Append(model.ToString() + ", ");
				}
			}
			// Trims the final ", "; when nothing matched, an empty string is returned.
			if(sb.Length > 2)
			{
				sb.Remove(sb.Length - 2, 2);
			}
			return sb.ToString();
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class DatabaseVersionRequiredAttribute : Attribute
	{
		private readonly Version databaseVersionRequired;

		public DatabaseVersionRequiredAttribute(String dbVersion)
		{
			// new Version throws on a string that is not two to four dot-separated integers.
			// Attribute constructors run when the attribute is fetched by reflection, so a bad
			// string fails there rather than at compile time.
			databaseVersionRequired = new Version(dbVersion);
		}

		public Version DatabaseVersionRequired
		{
			get { return databaseVersionRequired; }
		}
	}

	/// <summary>
	/// AllowMultiple lets one field carry several formats, each with its own pair of value
	/// conditions.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class FormatAttribute : Attribute
	{
		private readonly String formatString;
		private readonly String formatWithDecimals;
		private readonly double minValueCondition;
		private readonly double maxValueCondition;

		/// <summary>
		/// This form leaves both value conditions at 0.
		/// </summary>
		public FormatAttribute(String formatString, String formatWithDecimals)
		{
			this.formatString = formatString;
			this.formatWithDecimals = formatWithDecimals;
		}

		public FormatAttribute(String formatString, String formatWithDecimals, double minValueCondition, double maxValueCondition)
		{
			this.formatString = formatString;
			this.formatWithDecimals = formatWithDecimals;
			this.minValueCondition = minValueCondition;
			this.maxValueCondition = maxValueCondition;
		}

		public String FormatString
		{
			get { return formatString; }
		}

		public String FormatWithDecimals
		{
			get { return formatWithDecimals; }
		}

		public double MinValueCondition
		{
			get { return minValueCondition; }
		}

		public double MaxValueCondition
		{
			get { return maxValueCondition; }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ExtraInformationAttribute : Attribute
	{
		public ExtraInformationAttribute() { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SeriesOptionAttribute : Attribute
	{
		private String seriesOptionName;
		private Int32 position;

		public SeriesOptionAttribute(String seriesOptionName, Int32 position)
		{
			this.seriesOptionName = seriesOptionName;
			this.position = position;
		}

			
		public String SeriesOptionName
		{
			get { return seriesOptionName; }
		}

		public Int32 Possition
		{
			get { return position; }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ValidAggregationsAttribute : Attribute
	{
		private Aggregation[] _validAggregations;

		public ValidAggregationsAttribute(params Aggregation[] validAggregations)
		{
			// The params array is stored as given, and the property hands out that same array.
			_validAggregations = validAggregations;
		}

		public Aggregation[] ValidAggregations
		{
			get { return _validAggregations; }
		}

	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiresInformationAttribute : Attribute
	{

		public List<DatabaseObjectTypes> RequiredInformation
		{
			get;
			private set;
		}

		public RequiresInformationAttribute(params DatabaseObjectTypes[] requiredInformation)
		{
			// The params array is copied into a new list, so an attribute given no arguments holds
			// an empty list rather than null.
			RequiredInformation = new List<DatabaseObjectTypes>(requiredInformation);
		}

	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class DataIsAvailableIfAttribute : Attribute
	{
		/// <summary>
		/// The public setters let the three enum properties be given as named arguments on an
		/// attribute usage. List&lt;String&gt; is not a valid attribute argument type, so the
		/// comparison values can only come through the constructor.
		/// </summary>
		public DatabaseObjectTypes RequiredDBType
		{
			get;
			set;
		}

		public DatabaseObjectTypes ConditionalDBType
		{
			get;
			set;
		}

		public CheckOnValueOfDBObject ConditionType
		{
			get;
			set;
		}

		public List<String> ValuesToCompareAgainst
		{
			get;
			set;
		}

		public DataIsAvailableIfAttribute(DatabaseObjectTypes requiredDBType, DatabaseObjectTypes conditionalDBType, CheckOnValueOfDBObject conditionType, params String[] valuesToCompareAgainst)
		{
			this.RequiredDBType = requiredDBType;
			this.ConditionalDBType = conditionalDBType;
			this.ConditionType = conditionType;
			this.ValuesToCompareAgainst = new List<string>(valuesToCompareAgainst);
		}

		/// <summary>
		/// Sets the conditional type and condition to None and leaves the comparison list empty.
		/// </summary>
		public DataIsAvailableIfAttribute(DatabaseObjectTypes requiredDBType) : this(requiredDBType, DatabaseObjectTypes.None, CheckOnValueOfDBObject.None) { }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class DataIsBlockedIfNotAttribute : Attribute
	{
		public DatabaseObjectTypes RequiredDBType
		{
			get;
			set;
		}

		public DatabaseObjectTypes ConditionalDBType
		{
			get;
			set;
		}

		public CheckOnValueOfDBObject ConditionType
		{
			get;
			set;
		}

		public List<String> ValuesToCompareAgainst
		{
			get;
			set;
		}

		public DataIsBlockedIfNotAttribute(DatabaseObjectTypes requiredDBType, DatabaseObjectTypes conditionalDBType, CheckOnValueOfDBObject conditionType, params String[] valuesToCompareAgainst)
		{
			this.RequiredDBType = requiredDBType;
			this.ConditionalDBType = conditionalDBType;
			this.ConditionType = conditionType;
			this.ValuesToCompareAgainst = new List<string>(valuesToCompareAgainst);
		}

		/// <summary>
		/// As with DataIsAvailableIfAttribute, both extra settings are None and the comparison list
		/// is empty.
		/// </summary>
		public DataIsBlockedIfNotAttribute(DatabaseObjectTypes requiredDBType) : this(requiredDBType, DatabaseObjectTypes.None, CheckOnValueOfDBObject.None) { }
	}

}
