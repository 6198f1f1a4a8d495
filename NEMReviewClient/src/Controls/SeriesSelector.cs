/*
 * Keeps, for one category of series options, a list of chosen entity and data set pairs with their
 * colours, plus one chart type per data set, and keeps the entity tree and the ticked data set
 * list in step with it. Selections made by the user and from code both pass through AddSelection
 * or UnselectSeries, which bold the entity's nodes and call RefreshDataSets to redraw ticks,
 * greying, the type column and the colour box. User actions then either edit SeriesCollection and
 * raise the Added, Removed and Changed events, or raise the request events, as UseOldOperationMode
 * says. SetSeriesOptions must run before anything else; it clears all earlier state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Utility;
using NEM_Review_Client.Workbook;

namespace NEM_Review_Client.Controls
{
    // Picks series from one SeriesOptions category: the entities are listed as a tree on the
    // left, and the data sets of the chosen entity are ticked on the right. Each ticked pair is a
    // series; an entity keeps one colour for all its series and a data set one chart type.
    // In the old mode the selector edits SeriesCollection itself and reports what it did; in the
    // new mode it only reports what the user asked for. SelectSeries and UnselectSeries mirror a
    // selection made elsewhere and report nothing.
    public partial class SeriesSelector : UserControl
    {
        /// <summary>
        /// One chosen pair; Color stays Empty when the pair came from SelectSeries for an entity
        /// that had no coloured series.
        /// </summary>
        private sealed class SelectedSeries
        {
            public DatabaseEntity Entity;
            public NRDataSet DataSet;
            public Color Color;
        }

        /// <summary>
        /// Holds each entity and data set pair at most once; AddSelection ignores duplicates.
        /// </summary>
        private readonly List<SelectedSeries> _selected = new List<SelectedSeries>();
        /// <summary>
        /// Chart type per data set, shared by all entities; a data set missing here takes
        /// DefaultType.
        /// </summary>
        private readonly Dictionary<NRDataSet, GraphTypes> _types = new Dictionary<NRDataSet, GraphTypes>();
        /// <summary>
        /// The single-flag chart types allowed by the options, in enum order; index i here is item
        /// i of cbType.
        /// </summary>
        private readonly List<GraphTypes> _allowedTypes = new List<GraphTypes>();
        private SeriesOptions _seriesOptions;
        private ColorManager _colorManager;
        /// <summary>
        /// The group node last right-clicked, whose descendants a mass selection applies to.
        /// </summary>
        private TreeNode _massSelectionNode;
        /// <summary>
        /// Made on first use from the tree's font and disposed in Dispose.
        /// </summary>
        private Font _boldFont;
        /// <summary>
        /// Set while code changes ticks, combo items or the selected type, so the change handlers
        /// ignore those changes.
        /// </summary>
        private bool _refreshing;

        public event SeriesColorChangeRequestedDelegate ColorChangeRequested;
        public event NewSeriesEventDelegate NewSeriesAdded;
        public event RemoveSeriesEventDelegate SeriesRemoved;
        public event SeriesChangeColorEventDelegate SeriesColorChanged;
        public event SeriesChangedGraphTypeEventDelegate SeriesGraphTypeChanged;
        public event SeriesOptionSelectedDelegate SeriesSelected;
        public event SeriesOptionUnselectedDelegate SeriesUnselected;
        public event SeriesTypeChangeRequestedDelegate SeriesTypeChangeRequested;

        public SeriesSelector()
        {
            InitializeComponent();
        }

        public SeriesOptions SeriesOptions
        {
            get { return _seriesOptions; }
        }

        public SeriesBuilderCollection SeriesCollection { get; set; }

        public bool UseOldOperationMode { get; set; } = true;

        private ColorManager ColorManager
        {
            // Made on first use when no shared manager was given, so colours can still be handed
            // out.
            get { return _colorManager ?? (_colorManager = new ColorManager()); }
        }

        private DatabaseEntity CurrentEntity
        {
            // Each tree node's Tag holds its entity, set in AddNode.
            get { return tvEntities.SelectedNode == null ? null : (DatabaseEntity)tvEntities.SelectedNode.Tag; }
        }

        private ListViewItem CurrentDataSetItem
        {
            get { return lvDataSets.SelectedItems.Count > 0 ? lvDataSets.SelectedItems[0] : null; }
        }

        public void SetColorManager(ColorManager manager)
        {
            _colorManager = manager;
        }

        public void SetSeriesOptions(SeriesOptions options)
        {
            _seriesOptions = options;
            _selected.Clear();
            _types.Clear();
            _allowedTypes.Clear();

            // Keeps a value only if it has exactly one bit set, the options allow it and it is not
            // already listed; for example 4 passes since 4 & 3 is 0, while 6 fails since 6 & 5 is
            // 4, and 0 fails the first test.
            foreach (GraphTypes type in Enum.GetValues(typeof(GraphTypes)))
            {
                int bits = (int)type;
                if (bits != 0 && (bits & (bits - 1)) == 0 && (options.AllowedGraphTypes & type) == type && !_allowedTypes.Contains(type))
                {
                    _allowedTypes.Add(type);
                }
            }

            // Clearing and filling the combo, list and tree can raise their change events, which
            // are silenced by this flag.
            _refreshing = true;
            cbType.Items.Clear();
            foreach (GraphTypes type in _allowedTypes)
            {
                cbType.Items.Add(type.ToString());
            }
            // The type controls are shown only if the options ask for them and at least one type
            // is allowed.
            bool showTypes = options.ShowGraphTypeSelection && _allowedTypes.Count > 0;
            lblType.Visible = cbType.Visible = showTypes;
            btnColour.Visible = pnlColour.Visible = options.ShowColourSelection;
            pnlOptions.Visible = showTypes || options.ShowColourSelection;

            lvDataSets.BeginUpdate();
            lvDataSets.Items.Clear();
            foreach (DataSetDetails details in options.DataSets)
            {
                ListViewItem item = new ListViewItem(details.DisplayName);
                // Starts at the default type; RefreshDataSets later writes each data set's own
                // type.
                item.SubItems.Add(DefaultType().ToString());
                item.Tag = details;
                if (!details.IsPermitted)
                {
                    item.ForeColor = SystemColors.GrayText;
                }
                lvDataSets.Items.Add(item);
            }
            // A width of 0 hides the chart type column when types are not offered.
            chType.Width = showTypes ? 90 : 0;
            lvDataSets.EndUpdate();

            tvEntities.BeginUpdate();
            tvEntities.Nodes.Clear();
            GroupedDatabaseEntities entities = options.SelectionOptions;
            if (entities != null && entities.TopLevelEntities != null)
            {
                foreach (DatabaseEntity entity in entities.TopLevelEntities)
                {
                    AddNode(tvEntities.Nodes, entity, entities);
                }
                if (options.AutomaticallyExpandGroups)
                {
                    // Only the top-level nodes are expanded; deeper groups stay folded.
                    foreach (TreeNode node in tvEntities.Nodes)
                    {
                        node.Expand();
                    }
                }
            }
            tvEntities.EndUpdate();
            _refreshing = false;
            // Brings ticks, greying and the colour box in line with the now empty selection.
            RefreshDataSets();
        }

        public void SelectSeries(DatabaseEntity identifier, NRDataSet dataSet)
        {
            // Reuses the colour the entity already has, or none, so mirroring a selection takes no
            // new colour from the manager.
            AddSelection(identifier, dataSet, EntityColour(identifier));
        }

        public void SelectSeries(DatabaseEntity identifier, NRDataSet dataSet, Color seriesColor, GraphTypes seriesType)
        {
            // The type is stored per data set, so it also applies to every other entity holding
            // this data set.
            _types[dataSet] = seriesType;
            AddSelection(identifier, dataSet, seriesColor);
        }

        public void UnselectSeries(DatabaseEntity identifier, NRDataSet dataSet)
        {
            SelectedSeries series = Find(identifier, dataSet);
            if (series == null)
            {
                return;
            }
            _selected.Remove(series);
            // The colour goes back to the manager only when no other coloured series of the entity
            // remains; with two red series, removing the first keeps red and removing the second
            // releases it.
            if (EntityColour(identifier).IsEmpty && !series.Color.IsEmpty)
            {
                ColorManager.ReleaseColour(series.Color);
            }
            MarkNodes(identifier);
            RefreshDataSets();
        }

        /// <summary>
        /// Recurses through GetChildrenOf, so the tree has the same nesting as the grouped
        /// entities.
        /// </summary>
        private static void AddNode(TreeNodeCollection nodes, DatabaseEntity entity, GroupedDatabaseEntities entities)
        {
            TreeNode node = nodes.Add(entity.ToString());
            node.Tag = entity;
            foreach (DatabaseEntity child in entities.GetChildrenOf(entity))
            {
                AddNode(node.Nodes, child, entities);
            }
        }

        private GraphTypes DefaultType()
        {
            // None when the options allow no single-flag type.
            return _allowedTypes.Count > 0 ? _allowedTypes[0] : GraphTypes.None;
        }

        private GraphTypes TypeOf(NRDataSet dataSet)
        {
            return _types.TryGetValue(dataSet, out GraphTypes type) ? type : DefaultType();
        }

        private SelectedSeries Find(DatabaseEntity entity, NRDataSet dataSet)
        {
            // Data sets are compared as references and entities with Equals.
            return _selected.FirstOrDefault(s => s.DataSet == dataSet && s.Entity.Equals(entity));
        }

        private Color EntityColour(DatabaseEntity entity)
        {
            // The first coloured series of the entity gives its colour; all of an entity's series
            // share it once set.
            SelectedSeries series = _selected.FirstOrDefault(s => !s.Color.IsEmpty && s.Entity.Equals(entity));
            return series == null ? Color.Empty : series.Color;
        }

        private void AddSelection(DatabaseEntity entity, NRDataSet dataSet, Color colour)
        {
            // A null entity or a pair already held is ignored, so repeated calls do no harm.
            if (entity == null || Find(entity, dataSet) != null)
            {
                return;
            }
            _selected.Add(new SelectedSeries { Entity = entity, DataSet = dataSet, Color = colour });
            MarkNodes(entity);
            RefreshDataSets();
        }

        private bool CanChoose(DatabaseEntity entity, ListViewItem item)
        {
            DataSetDetails details = (DataSetDetails)item.Tag;
            // A data set can be chosen only with an entity in the tree selected, the data set
            // permitted, and the selectability manager accepting the pair.
            return entity != null && details.IsPermitted
                && SeriesOptionsSelectabilityManager.IsSeriesOptionSelectable(entity, details.DataSet);
        }

        // Entities with a series are shown in bold wherever they appear in the tree.
        private void MarkNodes(DatabaseEntity entity)
        {
            if (_boldFont == null)
            {
                _boldFont = new Font(tvEntities.Font, FontStyle.Bold);
            }
            // Bold stays while any series of the entity remains; a null NodeFont returns the node
            // to the tree's font.
            bool selected = _selected.Any(s => s.Entity.Equals(entity));
            foreach (TreeNode node in AllNodes(tvEntities.Nodes))
            {
                if (entity.Equals(node.Tag))
                {
                    node.NodeFont = selected ? _boldFont : null;
                    // Setting the text again makes the tree measure the node in its new font.
                    node.Text = node.Text;
                }
            }
        }

        /// <summary>
        /// Yields every node depth first, each parent before its children.
        /// </summary>
        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        private void RefreshDataSets()
        {
            DatabaseEntity entity = CurrentEntity;
            // The flag keeps the writes to Checked and SelectedIndex below from being taken as
            // user actions.
            _refreshing = true;
            foreach (ListViewItem item in lvDataSets.Items)
            {
                NRDataSet dataSet = ((DataSetDetails)item.Tag).DataSet;
                // Ticks show only the pairs of the entity now selected in the tree; with no entity
                // nothing is ticked.
                item.Checked = entity != null && Find(entity, dataSet) != null;
                // A ticked item keeps normal text even if it could not be chosen now, so a
                // mirrored selection stays readable.
                item.ForeColor = item.Checked || CanChoose(entity, item) ? SystemColors.WindowText : SystemColors.GrayText;
                item.SubItems[1].Text = TypeOf(dataSet).ToString();
            }
            Color colour = entity == null ? Color.Empty : EntityColour(entity);
            pnlColour.BackColor = colour.IsEmpty ? SystemColors.Control : colour;
            // The colour button works only once the entity has a colour, that is after its first
            // series is chosen.
            btnColour.Enabled = !colour.IsEmpty;
            ListViewItem current = CurrentDataSetItem;
            cbType.Enabled = current != null;
            if (current != null)
            {
                // IndexOf gives -1 when the type is not offered, such as None, which leaves the
                // combo with no choice.
                cbType.SelectedIndex = _allowedTypes.IndexOf(TypeOf(((DataSetDetails)current.Tag).DataSet));
            }
            _refreshing = false;
        }

        private void UserSelect(DatabaseEntity entity, NRDataSet dataSet)
        {
            // A second series of the same entity takes the entity's colour; only its first series
            // draws a new one.
            Color colour = EntityColour(entity);
            if (colour.IsEmpty)
            {
                colour = ColorManager.GetNextColour();
            }
            // Read before AddSelection so the type reported is the data set's type at the time of
            // the pick.
            GraphTypes type = TypeOf(dataSet);
            AddSelection(entity, dataSet, colour);

            if (UseOldOperationMode)
            {
                // In the old mode the selector builds the series itself and adds it to
                // SeriesCollection when one is set.
                SeriesBuilder builder = _seriesOptions.GetSeriesBuilder();
                builder.DataSet = dataSet;
                builder.DefiningObjects = entity;
                builder.Color = colour;
                builder.Type = type;
                SeriesCollection?.Add(builder);
                NewSeriesAdded?.Invoke(this, new NewSeriesEventArgs(builder));
            }
            else
            {
                SeriesSelected?.Invoke(this, new SeriesOptionEventArgs(entity, dataSet, colour, type));
            }
        }

        private void UserUnselect(DatabaseEntity entity, NRDataSet dataSet)
        {
            // The internal state is updated first, which may also release the entity's colour.
            UnselectSeries(entity, dataSet);

            if (UseOldOperationMode)
            {
                // MatchingBuilders returns a copied list, so removing from SeriesCollection inside
                // this loop is allowed.
                foreach (SeriesBuilder builder in MatchingBuilders(b => b.DataSet == dataSet && entity.Equals(b.DefiningObjects)))
                {
                    SeriesCollection.Remove(builder);
                    SeriesRemoved?.Invoke(this, new RemoveSeriesEventArgs(builder));
                }
            }
            else
            {
                SeriesUnselected?.Invoke(this, new SeriesOptionEventArgs(entity, dataSet));
            }
        }

        private List<SeriesBuilder> MatchingBuilders(Func<SeriesBuilder, bool> match)
        {
            // No collection gives an empty list, so the old-mode loops do nothing instead of
            // failing.
            return SeriesCollection == null ? new List<SeriesBuilder>() : SeriesCollection.Where(match).ToList();
        }

        private void tvEntities_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshDataSets();
        }

        private void lvDataSets_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Runs before the tick changes: a user tick on an item that cannot be chosen is
            // reverted, while unticking is always allowed and code changes during a refresh are
            // not checked.
            if (!_refreshing && e.NewValue == CheckState.Checked && !CanChoose(CurrentEntity, lvDataSets.Items[e.Index]))
            {
                e.NewValue = e.CurrentValue;
            }
        }

        private void lvDataSets_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            DatabaseEntity entity = CurrentEntity;
            if (_refreshing || entity == null)
            {
                return;
            }
            NRDataSet dataSet = ((DataSetDetails)e.Item.Tag).DataSet;
            // Compares the new tick with the stored state, so a tick that matches what is held
            // raises nothing.
            bool selected = Find(entity, dataSet) != null;
            if (e.Item.Checked && !selected)
            {
                UserSelect(entity, dataSet);
            }
            else if (!e.Item.Checked && selected)
            {
                UserUnselect(entity, dataSet);
            }
        }

        private void lvDataSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshDataSets();
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListViewItem current = CurrentDataSetItem;
            // Skips combo changes made by RefreshDataSets and clears with no data set or no
            // choice.
            if (_refreshing || current == null || cbType.SelectedIndex < 0)
            {
                return;
            }
            NRDataSet dataSet = ((DataSetDetails)current.Tag).DataSet;
            GraphTypes type = _allowedTypes[cbType.SelectedIndex];
            // Choosing the type already in use changes nothing and raises nothing.
            if (TypeOf(dataSet) == type)
            {
                return;
            }
            _types[dataSet] = type;
            current.SubItems[1].Text = type.ToString();

            if (UseOldOperationMode)
            {
                // The new type applies to every builder of the data set, whatever its entity,
                // matching the per-data-set type store.
                foreach (SeriesBuilder builder in MatchingBuilders(b => b.DataSet == dataSet))
                {
                    GraphTypes oldType = builder.Type;
                    builder.Type = type;
                    SeriesGraphTypeChanged?.Invoke(this, new SeriesChangedGraphTypeEventArgs(builder, oldType, type));
                }
            }
            else
            {
                // In the new mode only the request is raised; _types has already been updated
                // here.
                SeriesTypeChangeRequested?.Invoke(this, new SeriesTypeChangeRequestedEventArgs(dataSet, type));
            }
        }

        private void btnColour_Click(object sender, EventArgs e)
        {
            DatabaseEntity entity = CurrentEntity;
            Color oldColour = entity == null ? Color.Empty : EntityColour(entity);
            // An entity with no coloured series has no colour to change.
            if (oldColour.IsEmpty)
            {
                return;
            }
            cdColour.Color = oldColour;
            // A cancelled dialog or an unchanged colour leaves everything as it was.
            if (cdColour.ShowDialog(this) != DialogResult.OK || cdColour.Color == oldColour)
            {
                return;
            }

            Color newColour = cdColour.Color;
            // Every series of the entity takes the new colour, keeping one colour per entity.
            foreach (SelectedSeries series in _selected.Where(s => s.Entity.Equals(entity)))
            {
                series.Color = newColour;
            }
            // The old colour is released and the new one marked as used, so the manager's record
            // follows the change.
            ColorManager.ReleaseColour(oldColour);
            ColorManager.UseColor(newColour);
            RefreshDataSets();

            if (UseOldOperationMode)
            {
                foreach (SeriesBuilder builder in MatchingBuilders(b => entity.Equals(b.DefiningObjects)))
                {
                    Color previous = builder.Color;
                    builder.Color = newColour;
                    SeriesColorChanged?.Invoke(this, new SeriesChangeColorEventArgs(builder, previous, newColour));
                }
            }
            else
            {
                ColorChangeRequested?.Invoke(this, new SeriesOptionColourChangeEventAgrs(entity, newColour));
            }
        }

        // A right click on a group offers to tick the chosen data set for everything beneath it.
        private void tvEntities_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // The node under the mouse is selected first, so the menu and the data set list refer
            // to it.
            tvEntities.SelectedNode = e.Node;
            ListViewItem current = CurrentDataSetItem;
            // No menu for a node with no children, with no data set chosen in the list, or when
            // only one series may be chosen.
            if (e.Node.Nodes.Count == 0 || current == null || _seriesOptions.SingleSelectionOnly)
            {
                return;
            }

            GroupedDatabaseEntities entities = _seriesOptions.SelectionOptions;
            // The levels offered are the grouped types below this node's depth followed by the
            // base type, at most three; with grouped types A, B, C and a node at level 0 this
            // gives B, C and the base type, at level 1 it gives C and the base type.
            List<DatabaseObjectTypes> levels = entities.GroupedTypes.Skip(e.Node.Level + 1).ToList();
            levels.Add(entities.BaseDBObjectType);
            _massSelectionNode = e.Node;
            cmsMassSelection.SetMenuOptions((DatabaseEntity)e.Node.Tag, ((DataSetDetails)current.Tag).DataSet, levels.Take(3).ToList());
            cmsMassSelection.Show(tvEntities, e.Location);
        }

        private void cmsMassSelection_MassSelectionRequested(object sender, MassSelectionEventArgs e)
        {
            if (_massSelectionNode == null)
            {
                return;
            }
            // The request names a data set; its list item is needed to test whether each entity
            // can take it.
            ListViewItem item = lvDataSets.Items.Cast<ListViewItem>().FirstOrDefault(i => ((DataSetDetails)i.Tag).DataSet == e.DataSet);
            if (item == null)
            {
                return;
            }
            // All descendants are gathered first; only those of the requested type that do not yet
            // hold the data set and can take it are selected.
            foreach (TreeNode node in AllNodes(_massSelectionNode.Nodes).ToList())
            {
                DatabaseEntity entity = (DatabaseEntity)node.Tag;
                if (entity.PrimaryDBType == e.LevelToBeSelected && Find(entity, e.DataSet) == null && CanChoose(entity, item))
                {
                    // Goes through the same path as a single tick, so each new series gets its
                    // colour and raises its own event.
                    UserSelect(entity, e.DataSet);
                }
            }
        }
    }
}
