/*
 * Defines the typed, named database object that entities are built from, and the condition record
 * that entity checks read. DatabaseObject is an immutable value whose equality covers ID, name and
 * type, while its hash uses the ID alone, so equal objects always hash alike.
 */
using System;
using System.Collections.Generic;

namespace NEM_Review_Client.NRDataTypes
{
	public struct DatabaseObject
	{
		private Int64 id;
		private String objectName;
		private DatabaseObjectTypes objectType;

		public DatabaseObject(Int64 ID, String objectName, DatabaseObjectTypes objectType)
		{
			this.id = ID;
			this.objectName = objectName;
			this.objectType = objectType;
		}

		/// <summary>
		/// Widens an int ID to Int64 so both overloads store the same value.
		/// </summary>
		public DatabaseObject(int ID, String objectName, DatabaseObjectTypes objectType) : this((Int64)ID, objectName, objectType) { }

		public Int64 ID
		{
			get { return this.id; }
		}

		public String ObjectName
		{
			get { return this.objectName; }
		}

		public DatabaseObjectTypes ObjectType
		{
			get { return this.objectType; }
		}
        public override bool Equals(object obj)
        {
			if(obj is DatabaseObject)
			{
				DatabaseObject other = (DatabaseObject)obj;
				// Names are compared with ==, so the match is case-sensitive.
				return other.ID == ID && other.ObjectName == ObjectName && other.ObjectType == ObjectType;
			}
			else
			{
				return false;
			}
        }
        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
    }

	/// <summary>
	/// Holds one test: which object type to check, how to check it, the single value or list of
	/// names to compare with, and the information type an entity must then have.
	/// </summary>
	public struct DataSetSelectableCondition
	{
		public DatabaseObjectTypes RequiredInformation
		{
			get;
			set;
		}
		public CheckOnValueOfDBObject TestOnDBObject
		{
			get;
			set;
		}
		public DatabaseObjectTypes TestDBObjectType
		{
			get;
			set;
		}
		public String ValueToTestDBObjectAgainst
		{
			get;
			set;
		}
		public List<String> ValuesToTestDBObjectAgainst
		{
			get;
			set;
		}
	}
}
