/*
 * Loads generator unit entities on a background task and shows them in a tree list. The tree
 * starts grouped by class and then by unit, with one read-only column for each remaining attribute
 * type and a "Show Availability" link column. Each tree node's Tag holds its DatabaseEntity, and
 * filtering, regrouping and graph building all read entities from there. Grouping changes update
 * _generatorInformation and then move the existing nodes in place rather than rebuilding the tree.
 * Progress goes out through ActionUpdateReported. Most UI helpers re-invoke themselves on the UI
 * thread when called from another thread.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NEM_Review_Client.Controls;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.GeneratorOutages;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NEM_Review_Client.Forms
{
	/// <summary>
	/// Implements ICancellable, so a cancel request stops the current token source and any
	/// availability graph being built.
	/// </summary>
	public class UnitCatalog : Form, ICancellable
	{
		/// <summary>
		/// The entity set every grouping step works on. It is also the lock object that keeps group
		/// adding and removing apart. It is null until GetGeneratorInformation assigns it on a pool
		/// thread.
		/// </summary>
		private Workbook.GroupedDatabaseEntities _generatorInformation;
		/// <summary>
		/// The first column added, so RefreshNodes reaches it as Columns[0]. It shows each entity's
		/// ToString text.
		/// </summary>
		private TreeListColumn tree;
		/// <summary>
		/// The only editable column. Opening its hyperlink editor raises ShownEditor, which starts
		/// the availability graph.
		/// </summary>
		private TreeListColumn availCol;
		private GeneratorGraphBuilder availabilityGraphBuilder;
		private const string LINKTEXT = "Show Availability";
		private const int HEADER_COL_HEIGHT = 35;
		private const int MIN_DATA_COL_WIDTH = 155;
		/// <summary>
		/// Replaced by ResetCancellation, so Cancel always acts on the most recent source.
		/// </summary>
		private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

		private IContainer components;
		private GroupingOptions goGeneratorGrouping;
		private DevExpress.XtraTreeList.TreeList tlUnitInformation;
		private TextBox tbFilter;
		private PictureBox pictureBox1;
		private Waiting wWaiting;
		private GroupBox groupBox1;
		private Label label1;

		public UnitCatalog()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Runs once when the form is shown. Loading runs off the UI thread, and the code after the
		/// await resumes on the form's context. That lets the columns be built there before
		/// RefreshNodes writes cell values into them.
		/// </summary>
		private async Task doFirstActions()
        {
			Application.DoEvents();
			wWaiting.SetPublisher(this);
			setEnabled(false);
			// The token only stops the task from starting if it is already cancelled. The loader
			// call itself takes no token.
			await Task.Run(() => GetGeneratorInformation(CancellationTokenSource.Token), CancellationTokenSource.Token);
			doActionUpdateReported(new ActionUpdateReportedEventArgs("Displaying Unit Information", -1));
			tlUnitInformation.ColumnPanelRowHeight = HEADER_COL_HEIGHT;
			tree = tlUnitInformation.Columns.Add();
			tree.Visible = true;
			tree.OptionsColumn.AllowEdit = false;
			tree.Fixed = FixedStyle.Left;
			tree.FieldName = "Nodes";
			tree.MinWidth = 250;
			availCol = tlUnitInformation.Columns.Add();
			availCol.Name = "Avail";
			availCol.FieldName = "Avail";
			availCol.Caption = "Avail";
			RepositoryItemHyperLinkEdit textItem = new RepositoryItemHyperLinkEdit();
			availCol.ColumnEdit = textItem;
			availCol.OptionsColumn.AllowEdit = true;
			availCol.Visible = true;
			availCol.MinWidth = 100;

			// Groups by class and then unit before any node exists, so NodeTransfer builds those
			// two levels above the unit entities. The grouping control is then set to match.
			_generatorInformation.GroupBy(new DatabaseObjectTypes[] { DatabaseObjectTypes.GeneratorNEMMCOClass, DatabaseObjectTypes.GeneratorUnit
				});
			goGeneratorGrouping.SetGrouping(_generatorInformation);

			RefreshNodes();
			tlUnitInformation.ExpandAll();
			// Adds one data column per ungrouped attribute type, skipping CID. Each AddColumn call
			// fills in the cells of the nodes that already exist.
			foreach (DatabaseObjectTypes type in _generatorInformation.UnGroupedObjectTypes)
			{
				if (type != DatabaseObjectTypes.CID)
				{
					AddColumn(type);
				}
			}
			// A large index places the link column after the data columns added just above.
			availCol.VisibleIndex = 100;

			doActionUpdateReported(new ActionUpdateReportedEventArgs(101));
			setEnabled(true);
		}
		/// <summary>
		/// Clears the tree and rebuilds it from the top-level entities, inside one
		/// BeginUpdate/EndUpdate batch. It then fits the tree column to its text.
		/// </summary>
		private void RefreshNodes()
		{
			tlUnitInformation.BeginUpdate();
			tlUnitInformation.Nodes.Clear();

			foreach (DatabaseEntity item in _generatorInformation.TopLevelEntities)
			{
				NodeTransfer(null, item);
			}

			tlUnitInformation.EndUpdate();

			tlUnitInformation.Columns[0].BestFit();
		}

		/// <summary>
		/// Recursive copy of the entity hierarchy into tree nodes. A null node means a new root
		/// node is appended. Each node gets its entity as Tag, its text and the link text, and then
		/// one child node per child entity.
		/// </summary>
		private void NodeTransfer(TreeListNode node, DatabaseEntity item)
		{
			if (node == null)
			{
				node = tlUnitInformation.AppendNode(new object[] { }, null);
			}

			if (item != null)
			{
				node.Tag = item;
				node.SetValue(tree, item.ToString());
				node.SetValue(availCol, LINKTEXT);
				node.Expanded = true;
			}

			foreach (DatabaseEntity child in _generatorInformation.GetChildrenOf(item))
			{
				TreeListNode childNode = tlUnitInformation.AppendNode(new object[] { }, node);
				NodeTransfer(childNode, child);
			}
		}

		/// <summary>
		/// Shared by AddColumn and RemoveColumn, which both take a single type.
		/// </summary>
		private delegate void removeColDelegate(DatabaseObjectTypes type);
		/// <summary>
		/// The caption is the type's display name. When the type has a unit, a line break and the
		/// unit's display name in parentheses follow it. Name and FieldName are both the display
		/// name, which AddColHelper uses to set cells and RemoveColumn uses to find the column.
		/// </summary>
		private void AddColumn(DatabaseObjectTypes type)
		{
			if (InvokeRequired)
			{
				removeColDelegate d = new removeColDelegate(AddColumn);
				Invoke(d, new object[] { type });
				return;
			}

			tlUnitInformation.BeginUpdate();
			Unit unit = AttributeHandler.GetUnits(type);
			string title = string.Format("{0}{1}{2}", AttributeHandler.GetDisplayName(type), unit != Unit.None ? Environment.NewLine : string.Empty, unit != Unit.None ? string.Format("({0})", AttributeHandler.GetDisplayName(unit)) : string.Empty);
			TreeListColumn newCol = tlUnitInformation.Columns.Add();
			newCol.Name = AttributeHandler.GetDisplayName(type);
			newCol.FieldName = AttributeHandler.GetDisplayName(type);
			newCol.Caption = title;
			newCol.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
			newCol.ColumnEdit = new RepositoryItemTextEdit();
			newCol.OptionsColumn.AllowEdit = false;
			newCol.MinWidth = MIN_DATA_COL_WIDTH;
			newCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			newCol.Visible = true;


			// Only root nodes are visited here; AddColHelper walks down to their descendants.
			foreach (TreeListNode node in tlUnitInformation.Nodes)
			{
				AddColHelper(node, type);
			}
			tlUnitInformation.EndUpdate();
		}
		/// <summary>
		/// Fills this node's cell with the ObjectName of the entity's value for the type, and only
		/// when the entity has one. Any exception is swallowed, so a node with an unusable Tag is
		/// left blank. Its children are still visited.
		/// </summary>
		private void AddColHelper(TreeListNode n, DatabaseObjectTypes type)
		{
			try
			{
				if ((n.Tag as DatabaseEntity).HasValueFor(type))
					n.SetValue(AttributeHandler.GetDisplayName(type), (n.Tag as DatabaseEntity)[type].ObjectName);
			}
			catch
			{
				// none in this case
			}
			foreach (TreeListNode node in n.Nodes)
			{
				AddColHelper(node, type);
			}
		}

		/// <summary>
		/// Runs on a pool thread, so this progress event reaches its handlers on that thread.
		/// </summary>
		private void GetGeneratorInformation(CancellationToken token)
		{
			doActionUpdateReported(new ActionUpdateReportedEventArgs("Loading Generators", "Getting Generator Information", -1));
			_generatorInformation = new Workbook.GroupedDatabaseEntities(DatabaseEntityLoader.GetUnitsEntities());
		}

		/// <summary>
		/// Returns null for an empty tree. Otherwise it returns every leaf, working depth-first
		/// from each root in order.
		/// </summary>
		private List<TreeListNode> GetLeafs()
		{
			if (tlUnitInformation.Nodes.Count == 0)
			{
				return null;
			}

			List<TreeListNode> l = new List<TreeListNode>();

			foreach (TreeListNode subNode in tlUnitInformation.Nodes)
			{
				l.AddRange(GetLeafsHelper(subNode));
			}

			return l;
		}
		/// <summary>
		/// Any node with no children counts as a leaf, whatever its Tag holds.
		/// </summary>
		private List<TreeListNode> GetLeafsHelper(TreeListNode subNode)
		{
			List<TreeListNode> l = new List<TreeListNode>();

			if (subNode.Nodes.Count == 0)
			{
				l.Add(subNode);
				return l;
			}


			foreach (TreeListNode node in subNode.Nodes)
			{
				l.AddRange(GetLeafsHelper(node));
			}

			return l;
		}
		/// <summary>
		/// Called for each leaf. A node stays visible if its entity contains the filter text or any
		/// child is still visible. When the node is the last of its siblings, its parent is checked
		/// next. Example: leaves A and B under G. Checking A stops because B follows it. Checking B
		/// reaches G, whose children have both been set by then. The walk ends when the parent is
		/// null.
		/// </summary>
		private void FilterHelper(TreeListNode n)
		{
			// Lets the form handle pending messages between steps of the recursive walk.
			Application.DoEvents();
			if (n == null)
			{
				return;
			}
			n.Visible = true;

			bool root = (n.Tag as DatabaseEntity).ContainsValue(tbFilter.Text);
			bool visibleChild = false;
			foreach (TreeListNode node in n.Nodes)
			{
				if (node.Visible)
				{
					visibleChild = true;
					break;
				}
			}


			n.Visible = root || visibleChild;

			if (n.NextNode == null)
			{
				FilterHelper(n.ParentNode);
			}
		}

		/// <summary>
		/// Builds one series from the focused node's entity, adding every leaf below that node. It
		/// then awaits the graph and hands it to the current project as an unsaved chart. The form
		/// closes when this finishes.
		/// </summary>
		private async Task createAvailabilityGraph()
		{
			// Cancels any earlier source and installs a new one for Cancel to act on. The returned
			// token is not used here.
			ResetCancellation();

			doActionUpdateReported(new ActionUpdateReportedEventArgs("Creating Availability Graph", "Determining Calculations", 0));
			doActionUpdateReported(new ActionUpdateReportedEventArgs("Creating Availability Graph", "Determining Calculations", -1));
			availabilityGraphBuilder = new GeneratorGraphBuilder();
			GeneratorSeriesBuilder gsb = new GeneratorSeriesBuilder(availabilityGraphBuilder);
			availabilityGraphBuilder.SeriesBuilders.Add(gsb);
			availabilityGraphBuilder.Name = "Availability of units in " + (tlUnitInformation.FocusedNode.Tag as DatabaseEntity).ToString() + " (over the previous year)";
			gsb.DefiningObjects = tlUnitInformation.FocusedNode.Tag as DatabaseEntity;
			seriesBuilderHelper(gsb, tlUnitInformation.FocusedNode);

			doActionUpdateReported(new ActionUpdateReportedEventArgs("Creating Availability Graph", "Calculating Datasets", -1));
			Graph g = await availabilityGraphBuilder.CreateGraph();

			ResearchItem researchItemToView = new ResearchItem(availabilityGraphBuilder);
			researchItemToView.Result = g;
			researchItemToView.SaveThis = false;
			doActionUpdateReported(new ActionUpdateReportedEventArgs("Creating Availability Graph", "Displaying Graph", -1));
			Project.CurrentProject.AddResearchItemOutSideMainForm(researchItemToView, GraphView.Chart);

			closeForm();
		}
		/// <summary>
		/// A focused node that is itself a leaf adds only its own entity.
		/// </summary>
		private void seriesBuilderHelper(GeneratorSeriesBuilder sb, TreeListNode n)
		{
			if (n.Nodes.Count == 0)
			{ // is leaf so add to builder
				sb.AddDatabaseEntity(n.Tag as DatabaseEntity);
				return;
			}
			foreach (TreeListNode node in n.Nodes)
			{ // otherwise dive deeper
				seriesBuilderHelper(sb, node);
			}
		}

		#region delegates methods                        
		private delegate void setReloadNodesLockDelegate(bool locked);
		/// <summary>
		/// Calls must come in pairs, true then false. Each begin call here has its matching end
		/// call in the other branch.
		/// </summary>
		private void setReloadNodesLock(bool locked)
		{
			if (tlUnitInformation.InvokeRequired)
			{
				setReloadNodesLockDelegate d = new setReloadNodesLockDelegate(setReloadNodesLock);
				tlUnitInformation.Invoke(d, new object[] { locked });
				return;
			}

			if (locked)
			{
				tlUnitInformation.LockReloadNodes();
				tlUnitInformation.BeginUnboundLoad();
				tlUnitInformation.BeginUpdate();
			}
			else
			{
				tlUnitInformation.UnlockReloadNodes();
				tlUnitInformation.EndUnboundLoad();
				tlUnitInformation.EndUpdate();
			}
		}
		private delegate void moveNodeDelegate(TreeListNode child, TreeListNode parent);
		private void moveNode(TreeListNode child, TreeListNode parent)
		{
			if (tlUnitInformation.InvokeRequired)
			{
				moveNodeDelegate d = new moveNodeDelegate(moveNode);
				tlUnitInformation.Invoke(d, new object[] { child, parent });
				return;
			}

			tlUnitInformation.MoveNode(child, parent);
		}
		private delegate void removeNodeDelegate(TreeListNodes nodeCollection, TreeListNode nodeToRemove);
		private void removeNode(TreeListNodes nodeCollection, TreeListNode nodeToRemove)
		{
			if (tlUnitInformation.InvokeRequired)
			{
				removeNodeDelegate d = new removeNodeDelegate(removeNode);
				tlUnitInformation.Invoke(d, new object[] { nodeCollection, nodeToRemove });
				return;
			}

			nodeCollection.Remove(nodeToRemove);
		}
		private delegate void setEnabledDelegate(bool enabled);
		private void setEnabled(bool enabled)
		{
			if (InvokeRequired)
			{
				setEnabledDelegate d = new setEnabledDelegate(setEnabled);
				Invoke(d, new object[] { enabled });
				return;
			}

			tlUnitInformation.Enabled = enabled;
			goGeneratorGrouping.Enabled = enabled;
			tbFilter.Enabled = enabled;
		}
		private delegate TreeListNode createNewParentDelegate(TreeListNode grandParent, object parentTage, string text);
		/// <summary>
		/// Appends the node under grandParent, or as a root when that is null. Through Invoke, the
		/// new node is returned to a caller on another thread.
		/// </summary>
		private TreeListNode createNewParent(TreeListNode grandParent, object parentTag, string text)
		{
			if (tlUnitInformation.InvokeRequired)
			{
				createNewParentDelegate d = new createNewParentDelegate(createNewParent);
				return (TreeListNode)tlUnitInformation.Invoke(d, new object[] { grandParent, parentTag, text });
			}
			TreeListNode parentNode = tlUnitInformation.AppendNode(new object[] { }, grandParent);
			parentNode.Tag = parentTag;
			parentNode.SetValue(0, text);
			return parentNode;
		}
		private delegate void reSizeTreeListDelegate();
		private void reSizeTreeList()
		{
			if (tlUnitInformation.InvokeRequired)
			{
				reSizeTreeListDelegate d = new reSizeTreeListDelegate(reSizeTreeList);
				Invoke(d);
				return;
			}
			tree.BestFit();
		}
		private delegate void emptyDelegate();
		/// <summary>
		/// Sorts the tree column ascending once a new grouping level has been added.
		/// </summary>
		private void reSort()
		{
			if (tlUnitInformation.InvokeRequired)
			{
				emptyDelegate d = new emptyDelegate(reSort);
				tlUnitInformation.Invoke(d);
				return;
			}


			tree.SortOrder = SortOrder.Ascending;
		}
		private void RemoveColumn(DatabaseObjectTypes type)
		{
			if (InvokeRequired)
			{
				removeColDelegate d = new removeColDelegate(RemoveColumn);
				Invoke(d, new object[] { type });
				return;
			}
			// Finds the column by the display-name Name that AddColumn gave it.
			tlUnitInformation.Columns.Remove(tlUnitInformation.Columns[AttributeHandler.GetDisplayName(type)]);
		}
		private delegate void closeFormDel();
		private void closeForm()
		{
			if (InvokeRequired)
			{
				closeFormDel d = new closeFormDel(closeForm);
				Invoke(d);
				return;
			}

			this.Close();
		}
        #endregion


        /// <summary>
        /// Removes the level directly above the leaves. Each entity leaf moves to its grandparent,
        /// and then its old parent is removed. A parent is listed once for each leaf that had it.
        /// </summary>
        private void unGroup()
        {
            setReloadNodesLock(true);
            _generatorInformation.Ungroup();

            // gets rid of unneccicary branches
            List<TreeListNode> parentsToRemove = new List<TreeListNode>();
            foreach (TreeListNode node in GetLeafs())
            {
                if (node.Tag is DatabaseEntity)
                {
                    parentsToRemove.Add(node.ParentNode);
                    moveNode(node, node.ParentNode.ParentNode);
                }
            }
            foreach (TreeListNode node in parentsToRemove)
            {
                if (node.ParentNode != null)
                {
                    removeNode(node.ParentNode.Nodes, node);
                }
                else
                {
                    removeNode(tlUnitInformation.Nodes, node);
                }
            }

            setReloadNodesLock(false);
        }

        #region async adding and removing groups
        /// <summary>
        /// Runs entirely on the calling thread and returns an already finished task. The lock keeps
        /// it from overlapping doGroupAdding.
        /// </summary>
        private Task goGroupRemoving()
        {
            lock (_generatorInformation)
            {
                doActionUpdateReported(new ActionUpdateReportedEventArgs("Grouping Generators", "Ungrouping", 0));
                doActionUpdateReported(new ActionUpdateReportedEventArgs(-1));
                setEnabled(false);
                unGroup();
                setEnabled(true);

                doActionUpdateReported(new ActionUpdateReportedEventArgs(101));
            }

            return Task.CompletedTask;
        }
        /// <summary>
        /// The event passes the new group as an object, which is cast to DatabaseObjectTypes before
        /// the entity set is regrouped.
        /// </summary>
        private Task doGroupAdding(object newGroupType)
        {
            // progress nums
            doActionUpdateReported(new ActionUpdateReportedEventArgs("Grouping Generators", "Calculating Group", 0));
            doActionUpdateReported(new ActionUpdateReportedEventArgs(-1));


            DatabaseObjectTypes typeToGroupBy = (DatabaseObjectTypes)newGroupType;

            lock (_generatorInformation)
            {
                setEnabled(false);

                _generatorInformation.GroupBy(new DatabaseObjectTypes[] { typeToGroupBy });
                doActionUpdateReported(new ActionUpdateReportedEventArgs("Displaying Group", -1));
                AddNewGroupingLevel();
                setEnabled(true);
                doActionUpdateReported(new ActionUpdateReportedEventArgs(101));
            }
            return Task.CompletedTask;
        }
        #endregion
        #region Group methods
        /// <summary>
        /// Puts a new parent level above each entity leaf, all inside one reload lock. It then
        /// re-sorts and fits the tree column.
        /// </summary>
        private void AddNewGroupingLevel()
        {
            setReloadNodesLock(true);
            foreach (TreeListNode node in GetLeafs())
            {
                if (node.Tag is DatabaseEntity)
                {
                    GroupNode(node);
                }
            }
            reSort();
            setReloadNodesLock(false);

            // resize
            reSizeTreeList();
        }
        /// <summary>
        /// Looks among the node's siblings, or among the roots, for a node whose Tag is the same
        /// parent entity by reference. If none is found, it creates one under the node's current
        /// parent. Example: leaf E sits under unit U and its new parent is R. The first such leaf
        /// creates R under U and moves into it. Later leaves with parent R find R among their
        /// siblings.
        /// </summary>
        private void GroupNode(TreeListNode node)
        {
            // get new parent from database object
            DatabaseEntity parent = _generatorInformation.GetParentOf(node.Tag as DatabaseEntity);
            TreeListNode parentNode = null;
            if (node.ParentNode != null)
            {
                foreach (TreeListNode tempParentNode in node.ParentNode.Nodes)
                {
                    if (tempParentNode.Tag == parent)
                    {
                        parentNode = tempParentNode;
                        break;
                    }
                }
            }
            else
            {
                foreach (TreeListNode tempParentNode in tlUnitInformation.Nodes)
                {
                    if (tempParentNode.Tag == parent)
                    {
                        parentNode = tempParentNode;
                        break;
                    }
                }
            }

            if (parentNode == null)
            {
                parentNode = createNewParent(node.ParentNode, parent, parent.ToString());
            }


            // move node to new parent
            moveNode(node, parentNode);
        }
        #endregion
        #region Events
        #region Grouping Changed Events
        /// <summary>
        /// Clearing a non-empty filter raises TextChanged, so the filter runs again before the
        /// regrouping starts.
        /// </summary>
        private async void goGeneratorGrouping_GroupAdded(object sedner, GroupEventArgs e)
        {
            if (tbFilter.Text != string.Empty)
            {
                tbFilter.Text = string.Empty;
            }
            await doGroupAdding(e.NewGroup);
        }
        private async void goGeneratorGrouping_GroupRemoved(object sender, EventArgs e)
        {
            if (tbFilter.Text != string.Empty)
            {
                tbFilter.Text = string.Empty;
            }
            await goGroupRemoving();
        }
        #endregion
        /// <summary>
        /// Runs FilterHelper from each leaf within one update batch. A null leaf list is treated as
        /// empty.
        /// </summary>
        private void tbFilter_TextChanged(object sender, EventArgs e)
        {
            tlUnitInformation.BeginUpdate();
            foreach (TreeListNode node in GetLeafs() ?? new List<TreeListNode>())
            {
                FilterHelper(node);
            }
            tlUnitInformation.EndUpdate();
        }
        private async void UnitCatalog_Shown(object sender, EventArgs e)
        {
            await doFirstActions();

        }

        /// <summary>
        /// Only the link column allows editing, so this handler runs when that column's editor
        /// opens. Controls stay disabled while the graph is built.
        /// </summary>
        private async void tlUnitInformation_ShownEditor(object sender, EventArgs e)
        {
            setEnabled(false);
            await createAvailabilityGraph();
        }
        #endregion

        public event ActionUpdateReportedDelegate ActionUpdateReported;
        /// <summary>
        /// Raises the event on whichever thread calls this.
        /// </summary>
        private void doActionUpdateReported(ActionUpdateReportedEventArgs eventArgs)
        {
            ActionUpdateReported?.Invoke(this, eventArgs);
        }

        #region Cancellation
        public bool CanBeCancelled
        {
            get
            {
                if (null == CancellationTokenSource)
                {
                    return false;
                }
                return CancellationTokenSource.Token.CanBeCanceled;
            }
        }
        /// <summary>
        /// Cancels the current token and any builder already created, then re-enables the controls
        /// and reports the cancellation.
        /// </summary>
        public void Cancel()
        {
            CancellationTokenSource.Cancel();
            availabilityGraphBuilder?.Cancel();
            setEnabled(true);
            doActionUpdateReported(new ActionUpdateReportedEventArgs(-1, true));
        }
        public CancellationTokenSource CancellationTokenSource
        {
            get
            {
                return cancellationTokenSource;
            }
        }

        /// <summary>
        /// Swaps in a new source atomically and cancels the old one, so work still holding the old
        /// token sees the cancellation. Returns the new token.
        /// </summary>
        private CancellationToken ResetCancellation()
        {
            CancellationTokenSource replacementCancellationTokenSource = new CancellationTokenSource();
            CancellationTokenSource originalCancellationTokenSource = Interlocked.Exchange(
                ref cancellationTokenSource, replacementCancellationTokenSource);

            originalCancellationTokenSource?.Cancel();

            CancellationToken result = replacementCancellationTokenSource.Token;

            return result;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the events that drive the form. Shown starts the
        /// loading, the grouping control's events regroup, TextChanged filters, and ShownEditor
        /// builds the graph.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UnitCatalog));
            goGeneratorGrouping = new GroupingOptions();
            tlUnitInformation = new DevExpress.XtraTreeList.TreeList();
            tbFilter = new TextBox();
            pictureBox1 = new PictureBox();
            wWaiting = new Waiting();
            groupBox1 = new GroupBox();
            label1 = new Label();
            ((ISupportInitialize)tlUnitInformation).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // goGeneratorGrouping
            // 
            goGeneratorGrouping.Location = new Point(6, 19);
            goGeneratorGrouping.Name = "goGeneratorGrouping";
            goGeneratorGrouping.Size = new Size(659, 28);
            goGeneratorGrouping.TabIndex = 0;
            goGeneratorGrouping.GroupRemoved += new GroupRemovedDelegate(goGeneratorGrouping_GroupRemoved);
            goGeneratorGrouping.GroupAdded += new GroupAddedDelegate(goGeneratorGrouping_GroupAdded);
            // 
            // tlUnitInformation
            // 
            tlUnitInformation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlUnitInformation.Location = new Point(12, 59);
            tlUnitInformation.LookAndFeel.SkinName = "Black";
            tlUnitInformation.LookAndFeel.UseDefaultLookAndFeel = false;
            tlUnitInformation.Name = "tlUnitInformation";
            tlUnitInformation.OptionsBehavior.AllowIncrementalSearch = true;
            tlUnitInformation.OptionsBehavior.EnableFiltering = true;
            tlUnitInformation.OptionsSelection.MultiSelect = true;
            tlUnitInformation.Size = new Size(968, 495);
            tlUnitInformation.TabIndex = 1;
            tlUnitInformation.ShownEditor += new EventHandler(tlUnitInformation_ShownEditor);
            // 
            // tbFilter
            // 
            tbFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tbFilter.Location = new Point(689, 12);
            tbFilter.Name = "tbFilter";
            tbFilter.Size = new Size(259, 20);
            tbFilter.TabIndex = 2;
            tbFilter.TextChanged += new EventHandler(tbFilter_TextChanged);
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(942, 1);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(38, 39);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            // 
            // wWaiting
            // 
            wWaiting.BackgroundImage = (Image)resources.GetObject("wWaiting.BackgroundImage");
            wWaiting.BackgroundImageLayout = ImageLayout.Stretch;
            wWaiting.Location = new Point(298, 232);
            wWaiting.Name = "wWaiting";
            wWaiting.Size = new Size(396, 102);
            wWaiting.TabIndex = 4;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(goGeneratorGrouping);
            groupBox1.Location = new Point(12, 1);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(671, 52);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            groupBox1.Text = "Group By";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            label1.Location = new Point(747, 43);
            label1.Name = "label1";
            label1.Size = new Size(169, 13);
            label1.TabIndex = 7;
            label1.Text = "(Right click to hide columns)";
            // 
            // UnitCatalog
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(992, 566);
            this.Controls.Add(label1);
            this.Controls.Add(groupBox1);
            this.Controls.Add(wWaiting);
            this.Controls.Add(tbFilter);
            this.Controls.Add(tlUnitInformation);
            this.Controls.Add(pictureBox1);
            this.MinimizeBox = false;
            this.Name = "UnitCatalog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Generator Catalogue";
            this.Shown += new EventHandler(UnitCatalog_Shown);
            ((ISupportInitialize)tlUnitInformation).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
