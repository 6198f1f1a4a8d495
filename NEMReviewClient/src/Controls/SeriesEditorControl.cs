/*
 * A WinForms user control that shows a SeriesBuilderCollection as a flat DevExpress TreeList, one
 * node per builder with the builder kept in the node's Tag, and writes each cell edit straight
 * back into that builder. The caller hands over the collection with SetSeriesBuilders, and
 * RefreshAllSeries rebuilds every node and raises SeriesBuilderSelected for the last builder.
 * Aggregation text in the drop-down and the cells is the display name prefixed by addedText (set
 * by SetResolutionTest), and the same prefix is stripped when an edit is parsed, so both sides
 * must use one prefix. The copy, remove and remove-all buttons change the shared collection
 * directly and then rebuild the list; SeriesRemoved is raised only when no remaining builder has
 * equal data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NEM_Review_Client.Workbook;
using DevExpress.XtraEditors;
using NEM_Review_Client.NRUtilities;
using DevExpress.XtraEditors.Repository;
using NEM_Review_Client.NRDataTypes;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;

namespace NEM_Review_Client.Controls
{
	public class SeriesEditorControl : UserControl
	{
		/// <summary>
		/// The caller's own collection, not a copy: the buttons add to and remove from it. It stays
		/// null until SetSeriesBuilders is called, and RefreshAllSeries then shows no rows.
		/// </summary>
		private SeriesBuilderCollection _seriesBuilders = null;
		private bool _allowResolutionChange = false;
		private ColorManager _colorManager = null;

		/// <summary>
		/// Prefix placed before non-raw aggregation names, as "prefix name". The Aggregation edit
		/// strips "prefix " to recover the display name, so it must match what the cells were built
		/// with.
		/// </summary>
		private string addedText = string.Empty;

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private TreeList tlSeriesBuilders;
		private TreeListColumn tlcSeriesName;
		private TreeListColumn tlcColor;
		private TreeListColumn tlcGraphType;
		private TreeListColumn tlcAggregation;
		private RepositoryItemTextEdit repositoryItemTextEdit1;
		private RepositoryItemColorEdit repositoryItemColorEdit1;
		private RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private TreeListColumn tlcResolution;
		private RepositoryItemComboBox icbResolution;
		private RepositoryItemComboBox icbAggregation;
		private RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private Button btnRemoveAll;
		private Button btnRemove;
		private Button btnCopy;
		private RepositoryItemComboBox icbGraphType;
		private Panel panel2;
		private ToolTip ttToolTip;
		private ImageList ilButtonImages;

		/// <summary>
		/// Created on first use when SetColorManager was never called, so Copy always has a source
		/// of colours.
		/// </summary>
		private ColorManager colorManager
		{
			get
			{
				if(_colorManager == null)
				{
					_colorManager = new ColorManager();
				}
				return _colorManager;
			}
		}

		public SeriesEditorControl()
		{
			InitializeComponent();
		}

		#region properties / methods
		public SeriesBuilderCollection SeriesBuilders
		{
			get { return _seriesBuilders; }
		}
		public bool AllowResolutionChange
		{
			get { return _allowResolutionChange; }
			set
			{
				// The Load handler applies this value to the column again, so a value set before
				// loading still takes effect.
				_allowResolutionChange = value;
				tlcResolution.OptionsColumn.AllowEdit = value;
				tlcResolution.Visible = value;
			}
		}

		/// <summary>
		/// Only the type of fillerEnum matters here; every value of that enum type is listed.
		/// </summary>
		private void loadDropDown(RepositoryItemComboBox cb, Enum fillerEnum, string appendedString)
		{
			Array enums = Enum.GetValues(fillerEnum.GetType());
			loadDropDown(cb, enums, appendedString);
		}
		/// <summary>
		/// Clears and refills the combo. With a prefix P, each value except RawData shows as "P "
		/// followed by its display name, and RawData shows its plain name. Without a prefix, every
		/// value shows its plain name.
		/// </summary>
		private void loadDropDown(RepositoryItemComboBox cb, Array enums, string appendedString)
		{
			cb.Items.Clear();
			foreach (Enum nextEnum in enums)
			{
				string nextDisplayValue = "";
				if (appendedString != "")
				{
					if (nextEnum is Aggregation && (Aggregation)nextEnum == Aggregation.RawData)
					{//making sure the 'Default Aggregation' item on the list isnt the excat same as the other None entries
						// RawData is shown as "Default" only when it is the sole entry and the
						// first builder in the collection is a TrendingSeriesBuilder; only index 0
						// is checked.
						if (enums.Length == 1 && SeriesBuilders != null && SeriesBuilders.Count > 0 && SeriesBuilders[0] is Workbook.TrendingGraph.TrendingSeriesBuilder)
						{
							nextDisplayValue = "Default";
						}
						else
						{
							nextDisplayValue = AttributeHandler.GetDisplayName(nextEnum);
						}
						
					}
					else
					{
						nextDisplayValue = appendedString + " " + AttributeHandler.GetDisplayName(nextEnum);
					}
				}
				else
				{
					nextDisplayValue = AttributeHandler.GetDisplayName(nextEnum);
				}
				int index = cb.Items.Add(nextDisplayValue);
			}

			//because its not programataly possible to add 'default aggregation, we do it on its own
			if (enums.GetValue(0) is Aggregation && enums.Length > 1 && SeriesBuilders != null && SeriesBuilders.Count > 0 && SeriesBuilders[0] is Workbook.TrendingGraph.TrendingSeriesBuilder)
			{
				cb.Items.Add("Default");
			}
		}

		/// <summary>
		/// Searches only top-level nodes, comparing Tag with Equals; returns null when the builder
		/// has no node.
		/// </summary>
		private TreeListNode FindNode(SeriesBuilder series)
		{
			foreach (TreeListNode node in tlSeriesBuilders.Nodes)
			{
				if (node.Tag is SeriesBuilder && node.Tag.Equals(series))
				{
					return node;
				}
			}

			return null;
		}
		public void SetSeriesBuilders(SeriesBuilderCollection seriesBuilders)
		{
			// The control keeps this reference and rebuilds every row from it.
			_seriesBuilders = seriesBuilders;
			RefreshAllSeries();
		}

		public void SetColorManager(ColorManager manager)
		{
			_colorManager = manager;
		}

		public void SetResolutionTest(string text)
		{
			// Existing Aggregation cells keep their old text until they are refreshed; only the
			// drop-down is reloaded here.
			addedText = text;
			loadDropDown(icbAggregation, Aggregation.RawData, text);
		}

		/// <summary>
		/// When the collection is set, the last builder is reported as selected, or null when the
		/// collection is empty. When it is null, no selection event is raised.
		/// </summary>
		public void RefreshAllSeries()
		{
			tlSeriesBuilders.SuspendLayout();
			tlSeriesBuilders.Nodes.Clear();
			if (_seriesBuilders != null)
			{
				foreach(SeriesBuilder series in _seriesBuilders)
				{
					AddSeries(series);
				}
                if (_seriesBuilders.Count > 0)
                {
                    doSeriesSelected(new SeriesBuilderSelectedEventArgs(_seriesBuilders[_seriesBuilders.Count - 1]));
                }
                else
                {
                    doSeriesSelected(new SeriesBuilderSelectedEventArgs(null));
                }
			}
			tlSeriesBuilders.ResumeLayout();
		}
		/// <summary>
		/// The Aggregation cell is chosen in this order: a trending builder using the default gets
		/// "Default", RawData gets its plain name, and anything else gets the prefix and the name.
		/// A null series adds nothing.
		/// </summary>
		public void AddSeries(SeriesBuilder series)
		{
			if (series != null)
			{
                TreeListNode node = tlSeriesBuilders.AppendNode(new object[] { }, null);
                node.Checked = false;
				node.SetValue("Name", series.Name);
				node.SetValue("Colour", series.Color);
				node.SetValue("Series Type", series.Type);
				node.SetValue("Resolution", series.Resolution);
                if (series is Workbook.TrendingGraph.TrendingSeriesBuilder && (series as Workbook.TrendingGraph.TrendingSeriesBuilder).IsUsingDefaultAggregation)
                {
                    node.SetValue("Aggregation", "Default");
                }
                else if (series.Aggregation == Aggregation.RawData)
                {
                    node.SetValue("Aggregation", AttributeHandler.GetDisplayName(series.Aggregation));
                }
                else
                {
                    node.SetValue("Aggregation", addedText + " " + AttributeHandler.GetDisplayName(series.Aggregation));
                }
				node.SetValue("Stack", series.Stack);
				node.Tag = series;
			}
		}

		/// <summary>
		/// Nothing happens when the builder has no node. The Aggregation text follows the same rule
		/// as AddSeries.
		/// </summary>
		public void RefreshSeries(SeriesBuilder series)
		{
			TreeListNode node = FindNode(series);
			if (node != null)
			{
				node.SetValue("Name", series.Name);
				node.SetValue("Colour", series.Color);
				node.SetValue("Series Type", series.Type);
				node.SetValue("Resolution", series.Resolution);
                if (series is Workbook.TrendingGraph.TrendingSeriesBuilder && (series as Workbook.TrendingGraph.TrendingSeriesBuilder).IsUsingDefaultAggregation)
                {
                    node.SetValue("Aggregation", "Default");
                }
                else if (series.Aggregation == Aggregation.RawData)
                {
                    node.SetValue("Aggregation", AttributeHandler.GetDisplayName(series.Aggregation));
                }
                else
                {
                    node.SetValue("Aggregation", addedText + " " + AttributeHandler.GetDisplayName(series.Aggregation));
                }
			}
		}
		#endregion

		#region eventhandling

		void SeriesEditorControl_Load(object sender, EventArgs e)
		{
			// ShowingEditor is subscribed here rather than in InitializeComponent; the drop-downs
			// are filled before the rows are built.
			tlSeriesBuilders.ShowingEditor += new CancelEventHandler(tlSeriesBuilders_ShowingEditor);
			tlcResolution.OptionsColumn.AllowEdit = AllowResolutionChange;
			tlcResolution.Visible = AllowResolutionChange;
			loadDropDown(icbAggregation, Aggregation.RawData, addedText);
            loadDropDown(icbResolution, Resolution.TradingPeriod, "");
            loadDropDown(icbGraphType, GraphTypes.Line, "");

			RefreshAllSeries();
		}
		/// <summary>
		/// Before the aggregation editor opens, the list is narrowed to the aggregations valid for
		/// that row's resolution. The cell holds a Resolution enum after AddSeries but a display
		/// string after a combo edit, so both forms are handled; any other value falls back to
		/// default(Resolution).
		/// </summary>
		void tlSeriesBuilders_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (sender is TreeList)
			{
				TreeList tlSeries = (TreeList)sender;
				if (tlSeries.FocusedColumn == tlcAggregation)
				{
					object res = tlSeries.FocusedNode.GetValue("Resolution");
					Resolution resolution = default(Resolution);
					if (res is Resolution)
					{
						resolution = (Resolution)res;
					}
					else if (res is string)
					{
						resolution = (Resolution)AttributeHandler.GetEnumFromDisplayName((string)res, typeof(Resolution));
					}
					Aggregation[] validAggreagations = AttributeHandler.GetValidAggregationsForResolution((Resolution)resolution);
					loadDropDown(icbAggregation, validAggreagations, addedText);
				}
			}
		}
		/// <summary>
		/// Runs while an edit is in progress and updates the builder in the node's Tag, chosen by
		/// the column's FieldName. Combo values arrive as display strings and are turned back into
		/// enums through AttributeHandler.
		/// </summary>
		void tlSeriesBuilders_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			SeriesBuilder builder = (SeriesBuilder)e.Node.Tag;
			switch (e.Column.FieldName)
			{
				case "Name":
					builder.Name = (string)e.Value;
					break;
				case "Colour":
					builder.Color = (Color)e.Value;
					break;
				case "Series Type":
					builder.Type = (GraphTypes)AttributeHandler.GetEnumFromDisplayName((string)e.Value, typeof(GraphTypes));
					break;
				case "Resolution":
					builder.Resolution = (Resolution)AttributeHandler.GetEnumFromDisplayName((string)e.Value, typeof(Resolution));
                    // Rewrites the Aggregation cell from the builder once the new resolution is
                    // set, with the same prefix rule as AddSeries.
                    if (builder.Aggregation == Aggregation.RawData)
                    {
                        e.Node.SetValue("Aggregation", AttributeHandler.GetDisplayName(builder.Aggregation));
                    }
                    else
                    {
                        e.Node.SetValue("Aggregation", addedText + " " + AttributeHandler.GetDisplayName(builder.Aggregation));
                    }
					break;
				case "Aggregation":
					// With prefix P, "P Average" becomes "Average"; text without "P " at the
					// start, such as the raw-data name or "Default", passes through unchanged.
					string correctedAggregation = ((string)e.Value).StartsWith(addedText + " ", StringComparison.Ordinal) ? ((string)e.Value).Substring(addedText.Length + 1) : (string)e.Value;
                    if (correctedAggregation == "Default")
                    {
                        (builder as Workbook.TrendingGraph.TrendingSeriesBuilder).IsUsingDefaultAggregation = true;
                    }
                    else
                    {
                        Aggregation agg = (Aggregation)AttributeHandler.GetEnumFromDisplayName(correctedAggregation, typeof(Aggregation));
                        builder.Aggregation = agg;
                    }
					break;
				case "Stack":
					// The spin editor supplies a boxed decimal, so it is unboxed to decimal before
					// the conversion to int.
					builder.Stack = (int)(decimal)e.Value;
					break;
			}
		}

		private void tlSeriesBuilders_AfterFocusNode(object sender, NodeEventArgs e)
		{
			// Reports the builder of the newly focused row.
			doSeriesSelected(new SeriesBuilderSelectedEventArgs((SeriesBuilder)e.Node.Tag));
		}

		private void tlSeriesBuilders_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// After a resolution or aggregation edit, every Name cell is reloaded from its builder
			// so the name column matches the builders.
			if (tlSeriesBuilders.FocusedColumn.FieldName == "Resolution" || tlSeriesBuilders.FocusedColumn.FieldName == "Aggregation")
			{
				foreach (TreeListNode node in tlSeriesBuilders.Nodes)
				{
					node.SetValue("Name", (node.Tag as SeriesBuilder).Name);
				}
			}
		}

		private void tlSeriesBuilders_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
		{
            // Only trending builders with an explicit aggregation are shown in bold; every other
            // row keeps the normal font.
            if (e.Node.Tag is Workbook.TrendingGraph.TrendingSeriesBuilder && e.Column.FieldName == "Aggregation" && !(e.Node.Tag as Workbook.TrendingGraph.TrendingSeriesBuilder).IsUsingDefaultAggregation)
			{
				e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
			}
		}
		#endregion

		#region Events and Delegates
		//Buttons
		private void btnCopy_Click(object sender, EventArgs e)
		{
			// Node Ids of the selected rows are recorded before the rebuild and reused as indexes
			// afterwards. This relies on RefreshAllSeries recreating the originals in the same
			// order, with the clones, each given the next colour, appended at the end.
			List<int> IndexesToSelect = new List<int>();
			foreach (TreeListNode node in tlSeriesBuilders.Nodes)
			{
				if (node.Selected)
				{
					IndexesToSelect.Add(node.Id);
					SeriesBuilder newBuilder =(SeriesBuilder) ((SeriesBuilder)node.Tag).Clone();
					newBuilder.Color = colorManager.GetNextColour();
					_seriesBuilders.Add(newBuilder);
				}
			}
			RefreshAllSeries();
			foreach(int i in IndexesToSelect)
			{
				tlSeriesBuilders.Nodes[i].Selected = true;
			}

		}
		private void btnRemove_Click(object sender, EventArgs e)
		{
			// Each selected builder is removed and announced on its own, and the list is rebuilt
			// once after the loop.
			foreach (TreeListNode node in tlSeriesBuilders.Nodes)
			{
				if (node.Selected)
				{
					_seriesBuilders.Remove((SeriesBuilder)node.Tag);
					RemoveSeriesEventArgs eventArgs = new RemoveSeriesEventArgs((SeriesBuilder)node.Tag);
					doSeriesRemoved(eventArgs);
				}
			}
			RefreshAllSeries();
		}
		private void btnRemoveAll_Click(object sender, EventArgs e)
		{
			// Removes every shown builder in order. When two builders have equal data, the first
			// removal raises no event and the second does.
			foreach (TreeListNode node in tlSeriesBuilders.Nodes)
			{
				_seriesBuilders.Remove((SeriesBuilder)node.Tag);
				RemoveSeriesEventArgs eventArgs = new RemoveSeriesEventArgs((SeriesBuilder)node.Tag);
				doSeriesRemoved(eventArgs);
			}
			RefreshAllSeries();
		}

		//Series Removed
		public event RemoveSeriesEventDelegate SeriesRemoved
		{
			add { removeSeries += value; }
			remove { removeSeries -= value; }
		}
		private RemoveSeriesEventDelegate removeSeries;
		/// <summary>
		/// Suppresses the event while any builder left in the collection has data equal to the
		/// removed one, so a shared series is reported only when its last copy goes.
		/// </summary>
		void doSeriesRemoved(RemoveSeriesEventArgs e)
		{
			foreach (SeriesBuilder builder in _seriesBuilders)
			{
				if (builder.EqualData(e.Builder))
				{
					return;
				}
			}
			if (removeSeries != null)
			{
				removeSeries(this, e);
			}
		}

		//Series Selected
		public event SeriesBuilderSelectedDelegate SeriesBuilderSelected
		{
			add { seriesBuilderSelected += value; }
			remove { seriesBuilderSelected -= value; }
		}
		private SeriesBuilderSelectedDelegate seriesBuilderSelected;
		/// <summary>
		/// Raised with a null builder when the collection is empty.
		/// </summary>
		private void doSeriesSelected(SeriesBuilderSelectedEventArgs e)
		{
			if (seriesBuilderSelected != null)
			{
				seriesBuilderSelected(this, e);
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer-created components, such as the image list and tooltip.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// The FieldName strings set here ("Name", "Colour", "Series Type", "Resolution",
		/// "Aggregation") must match the strings used by SetValue and by the CellValueChanging
		/// switch.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeriesEditorControl));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tlSeriesBuilders = new DevExpress.XtraTreeList.TreeList();
			this.tlcSeriesName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.tlcColor = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.tlcGraphType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.icbGraphType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.tlcResolution = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.icbResolution = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.tlcAggregation = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.icbAggregation = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCopy = new System.Windows.Forms.Button();
			this.ilButtonImages = new System.Windows.Forms.ImageList(this.components);
			this.btnRemoveAll = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.ttToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tlSeriesBuilders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icbGraphType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icbResolution)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icbAggregation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
			this.tableLayoutPanel1.Controls.Add(this.tlSeriesBuilders, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(527, 144);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// tlSeriesBuilders
			// 
			this.tlSeriesBuilders.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.tlcSeriesName,
				this.tlcColor,
				this.tlcGraphType,
				this.tlcResolution,
				this.tlcAggregation});
			this.tlSeriesBuilders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlSeriesBuilders.DragNodesMode = DevExpress.XtraTreeList.TreeListDragNodesMode.Standard;
			this.tlSeriesBuilders.Location = new System.Drawing.Point(3, 3);
			this.tlSeriesBuilders.LookAndFeel.SkinName = "Black";
			this.tlSeriesBuilders.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tlSeriesBuilders.Name = "tlSeriesBuilders";
			this.tlSeriesBuilders.OptionsView.ShowIndicator = false;
			this.tlSeriesBuilders.OptionsView.ShowRoot = false;
			this.tlSeriesBuilders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemTextEdit1,
				this.repositoryItemColorEdit1,
				this.repositoryItemImageComboBox1,
				this.icbResolution,
				this.icbAggregation,
				this.repositoryItemSpinEdit1,
				this.icbGraphType});
			this.tlSeriesBuilders.Size = new System.Drawing.Size(480, 138);
			this.tlSeriesBuilders.TabIndex = 0;
			this.tlSeriesBuilders.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.tlSeriesBuilders_NodeCellStyle);
			this.tlSeriesBuilders.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tlSeriesBuilders_AfterFocusNode);
			this.tlSeriesBuilders.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.tlSeriesBuilders_CellValueChanging);
			this.tlSeriesBuilders.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.tlSeriesBuilders_CellValueChanged);
			// 
			// tlcSeriesName
			// 
			this.tlcSeriesName.Caption = "Name";
			this.tlcSeriesName.ColumnEdit = this.repositoryItemTextEdit1;
			this.tlcSeriesName.FieldName = "Name";
			this.tlcSeriesName.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.tlcSeriesName.MinWidth = 87;
			this.tlcSeriesName.Name = "tlcSeriesName";
			this.tlcSeriesName.OptionsColumn.AllowSort = false;
			this.tlcSeriesName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
			this.tlcSeriesName.Visible = true;
			this.tlcSeriesName.VisibleIndex = 0;
			this.tlcSeriesName.Width = 178;
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// tlcColor
			// 
			this.tlcColor.Caption = "Colour";
			this.tlcColor.ColumnEdit = this.repositoryItemColorEdit1;
			this.tlcColor.FieldName = "Colour";
			this.tlcColor.Name = "tlcColor";
			this.tlcColor.OptionsColumn.AllowSort = false;
			this.tlcColor.Visible = true;
			this.tlcColor.VisibleIndex = 1;
			// 
			// repositoryItemColorEdit1
			// 
			this.repositoryItemColorEdit1.AutoHeight = false;
			this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemColorEdit1.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
			// 
			// tlcGraphType
			// 
			this.tlcGraphType.Caption = "Series Type";
			this.tlcGraphType.ColumnEdit = this.icbGraphType;
			this.tlcGraphType.FieldName = "Series Type";
			this.tlcGraphType.Name = "tlcGraphType";
			this.tlcGraphType.OptionsColumn.AllowSort = false;
			this.tlcGraphType.Visible = true;
			this.tlcGraphType.VisibleIndex = 2;
			// 
			// icbGraphType
			// 
			this.icbGraphType.AutoHeight = false;
			this.icbGraphType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.icbGraphType.Name = "icbGraphType";
			// 
			// tlcResolution
			// 
			this.tlcResolution.Caption = "Resolution";
			this.tlcResolution.ColumnEdit = this.icbResolution;
			this.tlcResolution.FieldName = "Resolution";
			this.tlcResolution.Name = "tlcResolution";
			this.tlcResolution.OptionsColumn.AllowSort = false;
			this.tlcResolution.Visible = true;
			this.tlcResolution.VisibleIndex = 3;
			// 
			// icbResolution
			// 
			this.icbResolution.AutoHeight = false;
			this.icbResolution.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.icbResolution.Items.AddRange(new object[] {
				"Raw Data",
				"Daily",
				"Weekly",
				"Monthly",
				"Quarterly",
				"Anually"});
			this.icbResolution.Name = "icbResolution";
			// 
			// tlcAggregation
			// 
			this.tlcAggregation.Caption = "Aggregation";
			this.tlcAggregation.ColumnEdit = this.icbAggregation;
			this.tlcAggregation.FieldName = "Aggregation";
			this.tlcAggregation.Name = "tlcAggregation";
			this.tlcAggregation.OptionsColumn.AllowSort = false;
			this.tlcAggregation.Visible = true;
			this.tlcAggregation.VisibleIndex = 4;
			// 
			// icbAggregation
			// 
			this.icbAggregation.AutoHeight = false;
			this.icbAggregation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.icbAggregation.Items.AddRange(new object[] {
				"Raw Data",
				"Maximum",
				"Minimum",
				"Average",
				"Median",
				"Total"});
			this.icbAggregation.Name = "icbAggregation";
			// 
			// repositoryItemImageComboBox1
			// 
			this.repositoryItemImageComboBox1.AutoHeight = false;
			this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
			// 
			// repositoryItemSpinEdit1
			// 
			this.repositoryItemSpinEdit1.AutoHeight = false;
			this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemSpinEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemSpinEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemSpinEdit1.IsFloatValue = false;
			this.repositoryItemSpinEdit1.Mask.EditMask = "N00";
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCopy);
			this.panel2.Controls.Add(this.btnRemoveAll);
			this.panel2.Controls.Add(this.btnRemove);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(486, 0);
			this.panel2.Margin = new System.Windows.Forms.Padding(0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(41, 144);
			this.panel2.TabIndex = 2;
			// 
			// btnCopy
			// 
			this.btnCopy.ImageIndex = 1;
			this.btnCopy.ImageList = this.ilButtonImages;
			this.btnCopy.Location = new System.Drawing.Point(3, 3);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(35, 30);
			this.btnCopy.TabIndex = 2;
			this.ttToolTip.SetToolTip(this.btnCopy, "Duplicate Series");
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// ilButtonImages
			// 
			this.ilButtonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilButtonImages.ImageStream")));
			this.ilButtonImages.TransparentColor = System.Drawing.Color.Transparent;
			this.ilButtonImages.Images.SetKeyName(0, "delete series.png");
			this.ilButtonImages.Images.SetKeyName(1, "copy series.png");
			this.ilButtonImages.Images.SetKeyName(2, "delete all series.png");
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.ImageIndex = 2;
			this.btnRemoveAll.ImageList = this.ilButtonImages;
			this.btnRemoveAll.Location = new System.Drawing.Point(3, 75);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Size = new System.Drawing.Size(35, 30);
			this.btnRemoveAll.TabIndex = 0;
			this.ttToolTip.SetToolTip(this.btnRemoveAll, "Remove All Series");
			this.btnRemoveAll.UseVisualStyleBackColor = true;
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.ImageIndex = 0;
			this.btnRemove.ImageList = this.ilButtonImages;
			this.btnRemove.Location = new System.Drawing.Point(3, 39);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(35, 30);
			this.btnRemove.TabIndex = 3;
			this.ttToolTip.SetToolTip(this.btnRemove, "Remove Selected Series");
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// SeriesEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "SeriesEditorControl";
			this.Size = new System.Drawing.Size(527, 144);
			this.Load += new System.EventHandler(this.SeriesEditorControl_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tlSeriesBuilders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icbGraphType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icbResolution)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icbAggregation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
    }
}
