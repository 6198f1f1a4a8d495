/*
 * Represents an entity as a list of typed database objects, one of which, chosen by index, is its
 * primary object and gives its type, ID and display name. Objects are looked up by type through
 * the indexer, which throws IndexOutOfRangeException when a type is absent; Equals and the two
 * condition checks catch that to mean no match. ReduceToString writes the primary first as
 * {type|name|id} segments and ExpandFromString parses them back, treating the first segment as
 * primary. The condition checks call the virtual HasInformationAvailable, so subclasses can change
 * what counts as available.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace NEM_Review_Client.NRDataTypes
{
	public class DatabaseEntity : IComparable, ICloneable
	{
		/// <summary>
		/// IDs of the two facility groups: 0 holds facilities 1 to 5, 1 holds the others.
		/// </summary>
		public enum FacilityAggregateState { Thermal, Renewable }

		/// <summary>
		/// The list given to the constructor is kept as is rather than copied, so changes through
		/// either reference are shared.
		/// </summary>
		private List<DatabaseObject> entityInformation;
		/// <summary>
		/// Index of the primary object in entityInformation; protected so subclasses can reset it
		/// when they rebuild the list.
		/// </summary>
		protected int primaryObject;
		/// <summary>
		/// When false, both condition checks return false before testing anything.
		/// </summary>
		private bool dataExists = true;

		public DatabaseEntity(List<DatabaseObject> entityInformation, DatabaseObjectTypes primaryType)
		{
			this.entityInformation = entityInformation;
			int primaryIndex = 0;
			// If no object has primaryType, primaryIndex stays 0 and the first object acts as
			// primary; with an empty list PrimaryObject and ToString throw.
			for (int i = 0; i < entityInformation.Count; i++)
			{
				if (entityInformation[i].ObjectType == primaryType)
				{
					primaryIndex = i;
					break;
				}
			}
			primaryObject = primaryIndex;
		}

		public bool DataExists
		{
			get { return this.dataExists; }
			set { this.dataExists = value; }
		}

		public DatabaseObject PrimaryObject
		{
			get { return EntityInformation[primaryObject]; }
		}

		public Int64 PrimaryDBID
		{
			get { return PrimaryObject.ID; }
		}

		public DatabaseObjectTypes PrimaryDBType
		{
			get { return PrimaryObject.ObjectType; }
		}

		public List<DatabaseObject> EntityInformation
		{
			get { return entityInformation; }
			protected set { entityInformation = value; }
		}

		/// <summary>
		/// Builds a new list on each call, in the same order as EntityInformation.
		/// </summary>
		public List<DatabaseObjectTypes> InformationTypes
		{
			get
			{
				List<DatabaseObjectTypes> types = new List<DatabaseObjectTypes>();
				for (int i = 0; i < EntityInformation.Count; i++)
				{
					types.Add(EntityInformation[i].ObjectType);
				}
				return types;
			}
		}

		/// <summary>
		/// Returns the first object of the type. The IndexOutOfRangeException on a miss is relied
		/// on by Equals and the condition checks.
		/// </summary>
		public DatabaseObject this[DatabaseObjectTypes type]
		{
			get
			{
				foreach(DatabaseObject dbObject in EntityInformation)
				{
					if(dbObject.ObjectType == type)
					{
						return dbObject;
					}
				}
				throw new IndexOutOfRangeException("There is no information in the Database Entity of that type");
			}
		}

		/// <summary>
		/// Copies the first object of each secondary type in the order given, skipping types the
		/// entity lacks, then appends the primary-type object if it was not among them. For example
		/// secondaries A, B with primary C give [A, B, C] and the constructor finds C at index 2;
		/// if the entity has no C, index 0 becomes primary.
		/// </summary>
		public DatabaseEntity GetDBEntityWithIncreasedGranularity(DatabaseObjectTypes primaryDBType, params DatabaseObjectTypes[] secondaryDBTypes)
		{
			List<DatabaseObject> newEntityInformation = new List<DatabaseObject>();
			foreach (DatabaseObjectTypes type in secondaryDBTypes)
			{
				foreach (DatabaseObject dbObject in EntityInformation)
				{
					if (dbObject.ObjectType == type)
					{
						newEntityInformation.Add(dbObject);
						break;
					}
				}
			}
			if (!new List<DatabaseObjectTypes>(secondaryDBTypes).Contains(primaryDBType))
			{
				foreach (DatabaseObject obj in EntityInformation)
				{
					if (obj.ObjectType == primaryDBType)
					{
						newEntityInformation.Add(obj);
						break;
					}
				}
			}
			DatabaseEntity newDBEntity = new DatabaseEntity(newEntityInformation, primaryDBType);
			return newDBEntity;
		}

		public void AddInformation(DatabaseObject dbObject)
		{
			// Keeps each type unique: an object whose type is already present is rejected with
			// ArgumentException rather than replacing the old one.
			if (!new List<DatabaseObjectTypes>(InformationTypes).Contains(dbObject.ObjectType))
			{
				entityInformation.Add(dbObject);
			}
			else
			{
				throw new ArgumentException("A Database Object with that DBObjectType already exists in the Database Entity");
			}
		}

		/// <summary>
		/// Entities match when primary type and ID match, their lists have the same length, and for
		/// each type of this entity the other has an object with the same ID. Object names are not
		/// compared, and a type the other lacks ends in false through the caught exception.
		/// </summary>
		public override bool Equals(Object obj)
		{
			if(obj is DatabaseEntity)
			{
				DatabaseEntity entity = (DatabaseEntity)obj;
				if(entity.PrimaryDBType == this.PrimaryDBType)
				{
					if(entity.PrimaryDBID == this.PrimaryDBID)
					{
						if(entity.EntityInformation.Count == this.EntityInformation.Count)
						{
							foreach (DatabaseObjectTypes type in this.InformationTypes)
							{
								try
								{
									if (this[type].ID != entity[type].ID)
									{
										return false;
									}
								}
								catch (IndexOutOfRangeException)
								{
									return false;
								}
							}
							return true;
						}
						return false;
					}
					else
					{
						return false;
					}
				}
				return false;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash uses only the primary type and primary ID, which Equals also compares.
			return PrimaryDBType.GetHashCode() ^ PrimaryDBID.GetHashCode();
		}

		public override string ToString()
		{
			return EntityInformation[primaryObject].ObjectName;
		}

		/// <summary>
		/// A single-object entity and generator or facility primaries use the primary name.
		/// Otherwise the names of objects not marked as extra information are joined with ", " and
		/// the last one is followed by " Generators"; objects named X and Y give "X, Y Generators".
		/// </summary>
		public string GetUniqueName()
		{
			if (entityInformation.Count == 1)
			{
				return EntityInformation[primaryObject].ObjectName;
			}

			switch (PrimaryDBType)
			{
				case DatabaseObjectTypes.GeneratorStation:
				case DatabaseObjectTypes.GeneratorUnit:
				case DatabaseObjectTypes.Facility:
				case DatabaseObjectTypes.FacilityAll:
				case DatabaseObjectTypes.FacilityMainLand:
					{
						//This is the prefered name for a unit.
						return EntityInformation[primaryObject].ObjectName;
					}
			}
			StringBuilder sb = new StringBuilder();
			List<DatabaseObject> consolidatedEntityInformation = new List<DatabaseObject>();
			for (int i = 0; i < EntityInformation.Count; i++)
			{
				if (!NRDataTypeAttributeHandler.IsExtraInformation(EntityInformation[i].ObjectType))
				{
					consolidatedEntityInformation.Add(EntityInformation[i]);
				}
			}
			for (int i = 0; i < consolidatedEntityInformation.Count; i++)
			{
				sb.Append(consolidatedEntityInformation[i].ObjectName);
				if (i == consolidatedEntityInformation.Count - 1)
				{
					sb.Append(" Generators");
				}
				else
				{
					sb.Append(", ");
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Each object becomes {type|name|id}. The primary goes first so ExpandFromString makes it
		/// primary again, and any object equal to the primary is skipped.
		/// </summary>
		public string ReduceToString()
		{
			StringBuilder sb = new StringBuilder();
			sb = sb.Append("{" + PrimaryObject.ObjectType.ToString() + "|" + PrimaryObject.ObjectName + "|" + PrimaryObject.ID.ToString() + "}");

			foreach (DatabaseObject dbObject in EntityInformation)
			{
				if (!dbObject.Equals(PrimaryObject))
				{
					sb = sb.Append("{" + dbObject.ObjectType.ToString() + "|" + dbObject.ObjectName + "|" + dbObject.ID.ToString() + "}");
				}
			}
			return sb.ToString();
		}

		public static DatabaseEntity ExpandFromString(String reducedString)
		{
			List<DatabaseObject> entityInformation = new List<DatabaseObject>();
			// Splitting on both braces leaves empty strings at the ends and between "}{", which
			// the length check skips; "{A|n|5}{B|m|7}" yields "", "A|n|5", "", "B|m|7", "".
			string[] splits = reducedString.Split(new char[] { '{', '}' });
			foreach (string needsObject in splits)
			{
				if (needsObject.Length > 0)
				{
					string[] info = needsObject.Split(new char[] { '|' });
					// Segment fields are type name, object name and ID in that order; Enum.Parse
					// and long.Parse throw on values they cannot parse, so names must not contain
					// '|', '{' or '}'.
					DatabaseObject obj = new DatabaseObject(long.Parse(info[2]), info[1], (DatabaseObjectTypes)Enum.Parse(typeof(DatabaseObjectTypes), info[0]));
					entityInformation.Add(obj);
				}
			}
			// An input with no segments leaves the list empty, and the [0] access throws
			// ArgumentOutOfRangeException.
			DatabaseEntity entity = new DatabaseEntity(entityInformation, entityInformation[0].ObjectType);
			return entity;
		}

		/// <summary>
		/// Case-insensitive substring match on every object's name, not only the primary's.
		/// </summary>
		public bool ContainsValue(String value)
		{
			foreach (DatabaseObject dbObject in this.EntityInformation)
			{
				if (dbObject.ObjectName.ToUpper().Contains(value.ToUpper()))
				{
					return true;
				}
			}
			return false;
		}

		public Boolean HasValueFor(DatabaseObjectTypes type)
		{
			foreach (DatabaseObjectTypes typeOfInformation in this.InformationTypes)
			{
				if (typeOfInformation == type)
				{
					return true;
				}
			}
			return false;
		}

		public virtual Boolean HasInformationAvailable(DatabaseObjectTypes type)
		{
			return this.HasValueFor(type);
		}

		/// <summary>
		/// Compares the name of the object of TestDBObjectType with the condition's value or list;
		/// for NotIn with [a, b] a name a fails and c passes, and None passes without any lookup. A
		/// missing test type is caught as failure. Only a passing test goes on to require
		/// RequiredInformation through the virtual HasInformationAvailable.
		/// </summary>
		public virtual bool IsAbleToCreateDataBasedOnCondition(DataSetSelectableCondition condition)
		{
			if (!DataExists)
			{
				return false;
			}
			bool canCreateData = false;
			try
			{
				// A TestOnDBObject value not listed below leaves canCreateData false.
				switch (condition.TestOnDBObject)
				{
					case CheckOnValueOfDBObject.Equals:
						canCreateData = this[condition.TestDBObjectType].ObjectName.Equals(condition.ValueToTestDBObjectAgainst);
						break;
					case CheckOnValueOfDBObject.NotEquals:
						canCreateData = (!this[condition.TestDBObjectType].ObjectName.Equals(condition.ValueToTestDBObjectAgainst));
						break;
					case CheckOnValueOfDBObject.In:
						foreach (String value in condition.ValuesToTestDBObjectAgainst)
						{
							if (this[condition.TestDBObjectType].ObjectName.Equals(value))
							{
								canCreateData = true;
								break;
							}
						}
						break;
					case CheckOnValueOfDBObject.NotIn:
						canCreateData = true;
						foreach (String value in condition.ValuesToTestDBObjectAgainst)
						{
							if (this[condition.TestDBObjectType].ObjectName.Equals(value))
							{
								canCreateData = false;
								break;
							}
						}
						break;

					case CheckOnValueOfDBObject.None:
						canCreateData = true;
						break;
				}
			}
			catch (IndexOutOfRangeException)
			{
				canCreateData = false;
			}
			if (!canCreateData)
			{
				return false;
			}
			return this.HasInformationAvailable(condition.RequiredInformation);
		}

		/// <summary>
		/// Runs the same name test, but here a passing test means the condition applies, and the
		/// entity is blocked only when it also lacks RequiredInformation. A missing test type or
		/// DataExists being false never blocks.
		/// </summary>
		public virtual bool ShouldBlockDataBasedOnCondition(DataSetSelectableCondition condition)
		{
			if (!DataExists)
			{
				return false;
			}
			bool isBlocked = false;
			try
			{
				switch (condition.TestOnDBObject)
				{
					case CheckOnValueOfDBObject.Equals:
						isBlocked = this[condition.TestDBObjectType].ObjectName.Equals(condition.ValueToTestDBObjectAgainst);
						break;
					case CheckOnValueOfDBObject.NotEquals:
						isBlocked = (!this[condition.TestDBObjectType].ObjectName.Equals(condition.ValueToTestDBObjectAgainst));
						break;
					case CheckOnValueOfDBObject.In:
						foreach (String value in condition.ValuesToTestDBObjectAgainst)
						{
							if (this[condition.TestDBObjectType].ObjectName.Equals(value))
							{
								isBlocked = true;
								break;
							}
						}
						break;
					case CheckOnValueOfDBObject.NotIn:
						isBlocked = true;
						foreach (String value in condition.ValuesToTestDBObjectAgainst)
						{
							if (this[condition.TestDBObjectType].ObjectName.Equals(value))
							{
								isBlocked = false;
								break;
							}
						}
						break;

					case CheckOnValueOfDBObject.None:
						// None always applies, so blocking then depends only on the required
						// information.
						isBlocked = true;
						break;
				}
			}
			catch (IndexOutOfRangeException)
			{
				isBlocked = false;
			}
			if (!isBlocked)
			{
				return false;
			}
			return (!this.HasInformationAvailable(condition.RequiredInformation));
		}

		#region IComparable Members

		/// <summary>
		/// Orders by ToString, that is the primary object's name, using culture-sensitive string
		/// comparison; comparing with any other type throws.
		/// </summary>
		int IComparable.CompareTo(object obj)
		{
			if(obj is DatabaseEntity)
			{
				DatabaseEntity entity = (DatabaseEntity)obj;
				return this.ToString().CompareTo(entity.ToString());
			}
			else
			{
				throw new InvalidOperationException("The object is not of type GroupableItem");
			}
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// The copy is built on the same list instance and finds its primary again by type; if
		/// several objects share that type, the first is chosen.
		/// </summary>
		public object Clone()
		{
			DatabaseEntity newDBE = new DatabaseEntity(entityInformation, this.PrimaryDBType);
			return newDBE;
		}

		#endregion

	}


}
