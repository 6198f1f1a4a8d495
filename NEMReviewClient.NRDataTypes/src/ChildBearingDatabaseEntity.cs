/*
 * Groups several entities under one parent whose own information is narrowed to the objects all of
 * its children share. The first child replaces the parent's information with the child's, putting
 * the primary-type object first. Each later child must carry the same primary object, and any
 * other object that child does not match is dropped. Removing a child rebuilds the shared objects
 * from the children left. The availability and condition checks defer to the children.
 */
using System;
using System.Collections.Generic;

namespace NEM_Review_Client.NRDataTypes
{
	public class ChildBearingDatabaseEntity : DatabaseEntity
	{

		public List<DatabaseEntity> Children
		{
            get; 
			private set;
		}

		public ChildBearingDatabaseEntity(List<DatabaseObject> entityInformation, DatabaseObjectTypes primaryType)
			: base(entityInformation, primaryType)
		{
			this.Children = new List<DatabaseEntity>();
		}

		public ChildBearingDatabaseEntity(DatabaseEntity entity) : this(new List<DatabaseObject>(entity.EntityInformation), entity.PrimaryDBType) { }

		public void AddChild(DatabaseEntity child)
		{
			if (Children.Count == 0)
			{
				// The type is read before Clear because PrimaryDBType looks it up through the list
				// that is about to be emptied.
				DatabaseObjectTypes type = PrimaryDBType;
				EntityInformation.Clear();
				// Index 0 is the primary because the child's primary-type object is added first;
				// child[type] throws if the child lacks that type.
				primaryObject = 0;
				AddInformation(child[type]);
				foreach (DatabaseObject dbObject in child.EntityInformation)
				{
					if (dbObject.ObjectType != type)
					{
						AddInformation(dbObject);
					}
				}
			}
			else
			{
				// Every child after the first must hold an object of the primary type that equals
				// the current primary in ID, name and type.
				if (!child.HasValueFor(PrimaryDBType) || !child[PrimaryDBType].Equals(PrimaryObject))
				{
					throw new ArgumentException("Adding this DatabaseEntity would compromise the interity of the PrimaryDBType");
				}
				// Walks backwards so removals don't shift entries not yet visited, and stops above
				// 0 so the primary object, which sits at index 0 once a child exists, is never
				// removed.
				for (int i = EntityInformation.Count - 1; i > 0; i--)
				{
					if (!child.HasValueFor(EntityInformation[i].ObjectType))
					{
						EntityInformation.Remove(EntityInformation[i]);
					}
					else
					{
						if (!EntityInformation[i].Equals(child[EntityInformation[i].ObjectType]))
						{
							EntityInformation.Remove(EntityInformation[i]);
						}
					}
				}
			}
			Children.Add(child);
		}

		public void RemoveChild(DatabaseEntity child)
		{
			Children.Remove(child);

			// Restores objects dropped earlier: it starts from the first child's objects not
			// already held, then keeps only those every other child matches.
			if (Children.Count > 0)
			{
				List<DatabaseObject> commonEntities = new List<DatabaseObject>(Children[0].EntityInformation);
				foreach (DatabaseObject dbObject in EntityInformation)
				{
					commonEntities.Remove(dbObject);
				}
				for (int i = 1; i < Children.Count; i++)
				{
					commonEntities = GetCommonObjects(commonEntities, Children[i].EntityInformation);
				}
				foreach (DatabaseObject dbObject in commonEntities)
				{
					AddInformation(dbObject);
				}
			}
		}

		public void RemoveAllChildren()
		{
			for (int i = Children.Count - 1; i >= 0; i--)
			{
				RemoveChild(Children[i]);
			}
		}

		/// <summary>
		/// Keeps each object of listA whose first same-type object in listB equals it in ID, name
		/// and type; the result keeps listA's order.
		/// </summary>
		private List<DatabaseObject> GetCommonObjects(List<DatabaseObject> listA, List<DatabaseObject> listB)
		{
			List<DatabaseObject> commonObjects = new List<DatabaseObject>();
			foreach (DatabaseObject objectFromA in listA)
			{
				DatabaseObject objectFromB = new DatabaseObject();
				foreach (DatabaseObject obj in listB)
				{
					if (obj.ObjectType == objectFromA.ObjectType)
					{
						objectFromB = obj;
						break;
					}
				}
				if (objectFromB.Equals(objectFromA))
				{
					commonObjects.Add(objectFromA);
				}
			}
			return commonObjects;
		}

		public override bool HasInformationAvailable(DatabaseObjectTypes type)
		{
			if (HasValueFor(type))
			{
				return true;
			}
			// With no own value and no children nothing can supply the type; with children, every
			// child must supply it, not just one.
			if (Children.Count == 0)
			{
				return false;
			}
			foreach (DatabaseEntity entity in Children)
			{
				if (!entity.HasInformationAvailable(type))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Succeeds when any single child can create data; with no children it returns false.
		/// </summary>
		public override bool IsAbleToCreateDataBasedOnCondition(DataSetSelectableCondition condition)
		{
			foreach (DatabaseEntity entity in Children)
			{
				if (entity.IsAbleToCreateDataBasedOnCondition(condition))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Blocks when any child blocks; with no children nothing is blocked.
		/// </summary>
		public override bool ShouldBlockDataBasedOnCondition(DataSetSelectableCondition condition)
		{
			foreach (DatabaseEntity entity in Children)
			{
				if (entity.ShouldBlockDataBasedOnCondition(condition))
				{
					return true;
				}
			}
			return false;
		}
	}
}
