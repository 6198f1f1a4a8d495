/*
 * Keeps a flat list of database entities and builds over it a tree of ChildBearingDatabaseEntity
 * group nodes, one tree level for each type in groupedTypes, whose count is the Depth. With no
 * levels, topLevelItems and baseItems are the same list object, so the base items are the top
 * level. Group and GroupBy push a level by regrouping the children of the deepest group nodes, and
 * Ungroup pops the last level by moving grandchildren up one level. Add files a new base item down
 * the existing levels, creating any group nodes it lacks, so the tree stays in step with
 * baseItems.
 */
#region - Using statements -

using System;
using System.Collections.Generic;
using NEM_Review_Client.NRDataTypes;

#endregion

namespace NEM_Review_Client.Workbook
{
    public class GroupedDatabaseEntities : IDisposable
    {
        #region - Private vars -

        /// <summary>
        /// The roots of the tree; when Depth is 0 this is the same list object as baseItems, not a
        /// copy.
        /// </summary>
        private List<DatabaseEntity> topLevelItems;
        private List<DatabaseEntity> baseItems;
        /// <summary>
        /// Stack of grouping types, outermost first; index i is the type used to build tree level
        /// i, and its count is the Depth.
        /// </summary>
        private List<DatabaseObjectTypes> groupedTypes;

        #endregion

        #region - Public properties -

        public List<DatabaseObjectTypes> GroupableObjectTypes
        {
            get
            {
                //Get all the information types of the database
                if (this.baseItems.Count == 0)
                    return new List<DatabaseObjectTypes>();

                // Takes its candidates from the first base item only, so it assumes every base
                // item carries the same information types.
                List<DatabaseObjectTypes> returnList = new List<DatabaseObjectTypes>(this.baseItems[0].InformationTypes);

                //Remove all the ones that have already been grouped
                foreach (DatabaseObjectTypes dot in this.groupedTypes)
                {
                    // List.Remove drops only the first match, so a type listed twice in
                    // InformationTypes would still appear once.
                    returnList.Remove(dot);
                }

                //Remove all the database object types that are extra info such as width, height or area.
                List<DatabaseObjectTypes> extraInfoTypes = new List<DatabaseObjectTypes>();

                // Matches are gathered first and removed afterwards, because removing from
                // returnList inside this foreach would throw.
                foreach (DatabaseObjectTypes dot in returnList)
                {
                    if (NRDataTypeAttributeHandler.IsExtraInformation(dot))
                        extraInfoTypes.Add(dot);
                }

                foreach (DatabaseObjectTypes dot in extraInfoTypes)
                {
                    returnList.Remove(dot);
                }

                return returnList;
            }
        }

        public List<DatabaseObjectTypes> UnGroupedObjectTypes
        {
            get
            {
                //Get all the information types of the database
                if (this.baseItems.Count == 0)
                    return new List<DatabaseObjectTypes>();

                // Unlike GroupableObjectTypes, this takes the base item with the most types and
                // does not filter out extra-information types.
                List<DatabaseObjectTypes> returnList =
                    new List<DatabaseObjectTypes>(this.GetDatabaseEntityWithMostInformationTypes().InformationTypes);

                //Remove all the ones that have already been grouped
                foreach (DatabaseObjectTypes dot in this.groupedTypes)
                {
                    returnList.Remove(dot);
                }

                return returnList;
            }
        }

        public DatabaseObjectTypes BaseDBObjectType
        {
            // Throws ArgumentOutOfRangeException when there are no base items.
            get { return this.baseItems[0].PrimaryDBType; }
        }

        public List<DatabaseEntity> TopLevelEntities
        {
            get { return this.topLevelItems; }
        }

        public List<DatabaseObjectTypes> GroupedTypes
        {
            get { return this.groupedTypes; }
        }

        /// <summary>
        /// Counts grouping levels: 0 means ungrouped, and 2 means top-level groups whose children
        /// are groups of base items.
        /// </summary>
        public int Depth
        {
            get { return this.groupedTypes.Count; }
        }

        #endregion

        #region - Public methods -

        /// <summary>
        /// Base items and other plain entities have no children, so they yield a new empty list.
        /// </summary>
        public List<DatabaseEntity> GetChildrenOf(DatabaseEntity entity)
        {
            if (entity is ChildBearingDatabaseEntity)
            {
                return ((ChildBearingDatabaseEntity)entity).Children;
            }
            else
            {
                return new List<DatabaseEntity>();
            }
        }

        /// <summary>
        /// Searches depth-first from each top-level group and stops at the first parent found; it
        /// returns null for top-level entities and for entities not in the tree.
        /// </summary>
        public DatabaseEntity GetParentOf(DatabaseEntity entity)
        {
            DatabaseEntity returnEntity = null;

            for (int i = 0; i < this.topLevelItems.Count && returnEntity == null; i++)
            {
                if (this.topLevelItems[i] is ChildBearingDatabaseEntity)
                {
                    returnEntity = this.FindParent((ChildBearingDatabaseEntity)this.topLevelItems[i], entity);
                }
            }

            return returnEntity;
        }

        private DatabaseEntity FindParent(ChildBearingDatabaseEntity parentBeingTested, DatabaseEntity searchTarget)
        {
            // Contains uses Equals, so an entity equal to the target but stored under another
            // group can also match.
            if (parentBeingTested.Children.Contains(searchTarget))
            {
                return parentBeingTested;
            }
            else
            {
                DatabaseEntity returnValue = null;

                foreach (DatabaseEntity e in parentBeingTested.Children)
                {
                    if (e is ChildBearingDatabaseEntity)
                    {
                        returnValue = this.FindParent((ChildBearingDatabaseEntity)e, searchTarget);
                        if (returnValue != null)
                        {
                            break;
                        }
                    }
                }

                return returnValue;
            }
        }

        public void GroupBy(params DatabaseObjectTypes[] groupingTypes)
        {
            //creates a tree structure where the top items are grouped by the first type
            //then they are grouped by the next, and so on

            foreach (DatabaseObjectTypes d in groupingTypes)
            {
                // Order matters: GroupBy(A, B) groups by A at the top level and by B beneath it.
                this.Group(d);
            }
        }

        public void Group(DatabaseObjectTypes groupingType)
        {
            if (this.Depth == 0)
            {
                List<DatabaseEntity> groupedItems = this.GroupItems(this.baseItems, groupingType);
                this.topLevelItems = groupedItems;
            }
            else
            {
                // Items at Depth - 1 are the deepest group nodes, whose children are base items.
                // For example, with levels [A, B], depth 1 returns the B groups, and their base
                // items are regrouped by the new type.
                List<DatabaseEntity> itemsToGroup = this.GetItemsAtDepth(this.Depth - 1);

                // Every item at that depth must be a ChildBearingDatabaseEntity, or this cast
                // throws InvalidCastException.
                foreach (ChildBearingDatabaseEntity e in itemsToGroup)
                {
                    //group them
                    List<DatabaseEntity> groupedChildren = this.GroupItems(e.Children, groupingType);

                    //add the new grouped children
                    e.RemoveAllChildren();

                    foreach (DatabaseEntity d in groupedChildren)
                    {
                        e.AddChild(d);
                    }
                }
            }

            //set the new grouped type
            this.groupedTypes.Add(groupingType);
        }

        /// <summary>
        /// Buckets entities by their value for groupType, using a linear scan of the groups made so
        /// far. Groups keep the order in which their value first appears, and the entities in each
        /// group keep their input order.
        /// </summary>
        private List<DatabaseEntity> GroupItems(List<DatabaseEntity> entities, DatabaseObjectTypes groupType)
        {
            List<DatabaseEntity> groupedItems = new List<DatabaseEntity>();

            foreach (DatabaseEntity d in entities)
            {
                ChildBearingDatabaseEntity groupItem = null;

                foreach (ChildBearingDatabaseEntity s in groupedItems)
                {
                    if (s.PrimaryObject.Equals(d[groupType]))
                    {
                        groupItem = s;
                        break;
                    }
                }

                if (groupItem == null)
                {
                    // The new group node takes its identity from the first entity that has this
                    // value.
                    groupItem = new ChildBearingDatabaseEntity(d.GetDBEntityWithIncreasedGranularity(groupType));
                    groupedItems.Add(groupItem);
                }

                //add the current entity to the new grouped item
                groupItem.AddChild(d);
            }

            return groupedItems;
        }

        private List<DatabaseEntity> GetItemsAtDepth(int depth)
        {
            // With no levels, depth 0 returns topLevelItems, which is then baseItems.
            if (depth == 0)
            {
                return this.topLevelItems;
            }
            else if (depth == this.Depth)
            {
                return this.baseItems;
            }
            else
            {
                List<DatabaseEntity> returnList = new List<DatabaseEntity>();
                foreach (DatabaseEntity e in this.topLevelItems)
                {
                    if (e is ChildBearingDatabaseEntity)
                    {
                        returnList.AddRange(this.GetItemsAtDepth((ChildBearingDatabaseEntity)e, depth));
                    }
                }
                return returnList;
            }
        }

        /// <summary>
        /// depthFrom counts levels below baseEntity: 0 gives the entity itself, 1 its children, and
        /// 2 its grandchildren, collected into a new list.
        /// </summary>
        private List<DatabaseEntity> GetItemsAtDepth(ChildBearingDatabaseEntity baseEntity, int depthFrom)
        {
            if (depthFrom < 1)
            {
                return new List<DatabaseEntity>(new DatabaseEntity[] { baseEntity });
            }
            else if (depthFrom == 1)
            {
                // This returns the node's own Children rather than a new list.
                return baseEntity.Children;
            }
            else
            {
                List<DatabaseEntity> returnList = new List<DatabaseEntity>();
                foreach (DatabaseEntity d in baseEntity.Children)
                {
                    if (d is ChildBearingDatabaseEntity)
                    {
                        returnList.AddRange(this.GetItemsAtDepth((ChildBearingDatabaseEntity)d, depthFrom - 1));
                    }
                }
                return returnList;
            }
        }

        public void Add(DatabaseEntity item)
        {
            //add the new entity to the base entity list
            this.baseItems.Add(item);

            //if no grouping levels then add to base items and then return
            if (Depth == 0)
            {
                // With no levels, topLevelItems is the same list as baseItems, so the item is
                // already at the top level.
                return;
            }

            //otherwise find the top level entity to add item to
            ChildBearingDatabaseEntity groupItem = null;

            foreach (ChildBearingDatabaseEntity s in this.topLevelItems)
            {
                // Matches by reading the group node's own value for the first grouped type,
                // whereas GroupItems compares PrimaryObject.
                if (s[this.groupedTypes[0]].Equals(item[this.groupedTypes[0]]))
                {
                    groupItem = s;
                    break;
                }
            }

            //if topLevelItem doesn't exist then create it and add it to the child base group item
            if (groupItem == null)
            {
                groupItem = new ChildBearingDatabaseEntity(item.GetDBEntityWithIncreasedGranularity(this.groupedTypes[0]));
                this.topLevelItems.Add(groupItem);
            }

            //navigate down the tree until the item is found to add it to as a child
            this.AddItem(item, groupItem, 1);
        }

        /// <summary>
        /// Walks one level per call. depthSoFar is the level of the children of searchItem, and
        /// once it reaches the number of grouped types the item is added as a leaf.
        /// </summary>
        private void AddItem(DatabaseEntity item, ChildBearingDatabaseEntity searchItem, int depthSoFar)
        {
            if (depthSoFar == this.groupedTypes.Count)
            {
                //if this is the last depth then add the item as a child to this item
                searchItem.AddChild(item);
            }
            else
            {
                ChildBearingDatabaseEntity groupItem = null;

                foreach (ChildBearingDatabaseEntity s in searchItem.Children)
                {
                    if (s[this.groupedTypes[depthSoFar]].Equals(item[this.groupedTypes[depthSoFar]]))
                    {
                        groupItem = s;
                        break;
                    }
                }

                if (groupItem == null)
                {
                    // A new group at level depthSoFar is built from the item's value for that
                    // level's type, with the types of all outer levels passed as context. For
                    // example, with levels [A, B] and depthSoFar 1, B is the type and A the
                    // context.
                    groupItem = new ChildBearingDatabaseEntity(item.GetDBEntityWithIncreasedGranularity(this.groupedTypes[depthSoFar], this.groupedTypes.GetRange(0, depthSoFar).ToArray()));
                    searchItem.AddChild(groupItem);
                }

                this.AddItem(item, groupItem, depthSoFar + 1);
            }
        }

        public void Ungroup()
        {
            if (Depth == 0)
            {
                throw new InvalidOperationException("There are no levels to ungroup");
            }
            else if (Depth == 1)
            {
                // Dropping the only level points the top level back at the base list, which throws
                // away the old group nodes.
                this.topLevelItems = this.baseItems;
                this.groupedTypes.RemoveAt(0);
            }
            else
            {
                //get the items at the second to last depth
                List<DatabaseEntity> treeParents = this.GetItemsAtDepth(Depth - 2);

                //set these to have the child items at the last depth
                foreach (ChildBearingDatabaseEntity e in treeParents)
                {
                    // Grandchildren are collected into a new list before the node is cleared, so
                    // they survive RemoveAllChildren.
                    List<DatabaseEntity> children = this.GetItemsAtDepth(e, 2);
                    e.RemoveAllChildren();

                    foreach (DatabaseEntity d in children)
                    {
                        e.AddChild(d);
                    }
                }

                //remove the last depth level
                groupedTypes.RemoveAt(groupedTypes.Count - 1);
            }
        }

        /// <summary>
        /// On ties the earliest base item wins, and an empty base list yields null, which the
        /// caller guards against.
        /// </summary>
        private DatabaseEntity GetDatabaseEntityWithMostInformationTypes()
        {
            DatabaseEntity returnEntity = null;

            foreach (DatabaseEntity d in this.baseItems)
            {
                if (returnEntity == null)
                {
                    returnEntity = d;
                }
                else
                {
                    if (d.InformationTypes.Count > returnEntity.InformationTypes.Count)
                    {
                        returnEntity = d;
                    }
                }
            }

            return returnEntity;
        }

        #endregion

        #region - Constructors -

        public GroupedDatabaseEntities()
        {
            this.baseItems = new List<DatabaseEntity>();
            // Sharing the list object makes Add and Ungroup treat the base items as the top level
            // until the first grouping.
            this.topLevelItems = this.baseItems;
            this.groupedTypes = new List<DatabaseObjectTypes>();
        }

        public GroupedDatabaseEntities(ICollection<DatabaseEntity> items)
        {
            this.groupedTypes = new List<DatabaseObjectTypes>();

            // The input collection is copied, so later changes to the caller's collection do not
            // reach this object.
            this.baseItems = new List<DatabaseEntity>(items);
            this.topLevelItems = this.baseItems;
        }

        #endregion

        #region - Destructors & Dispose pattern -

        ~GroupedDatabaseEntities()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Lists are cleared only on an explicit Dispose; the finalizer path does nothing.
            if (!disposing)
                return;

            // Clears the list object that TopLevelEntities hands out, so callers holding it see it
            // emptied too. When ungrouped, the two lists are the same object.
            this.topLevelItems.Clear();
            this.baseItems.Clear();
        }

        #endregion
    }
}
