using NEM_Review_Client.NRDataTypes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NEM_Review_Client.Controls
{
	public class SeriesSelectorContextMenu : ContextMenuStrip
	{
		/// <summary>
		/// For example, "Select {0} for all {1} in {2}" takes the data set display name, the plural
		/// group name and the current item text, in that order.
		/// </summary>
		private const string MENU_ITEM_TEXT = "Select {0} for all {1} in {2}";
		private const int MAX_LEVELS = 3;

		private DatabaseEntity _parentEntity;
		private NRDataSet _dataSet;
		private System.ComponentModel.IContainer components;
		protected ToolStripMenuItem tsmiSelectionOption1;
		protected ToolStripMenuItem tsmiSelectionOption2;
		protected ToolStripMenuItem tsmiSelectionOption3;
		private List<DatabaseObjectTypes> _groupsBeneath = new List<DatabaseObjectTypes>();

		public event EventHandler<MassSelectionEventArgs> MassSelectionRequested;

		/// <summary>
		/// Default constructor
		/// </summary>
		public SeriesSelectorContextMenu()
		{
			InitializeComponent();
		}

		public SeriesSelectorContextMenu(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		/// <summary>
		/// Sets the context meny options based on the supplied parameters. This overload is required if the App does not have an instance of a db entity at the point when the context menu needs setting up.
		/// For example, a screen where the app requires the DataSet to be selected before it can get hold of the database entities to be selected for series
		/// </summary>
		/// <param name="currentItemText">As a string, Blank if the dataset is not set</param>
		/// <param name="dataSetBeingSelected">Can be null if the DataSet has not been selected yet</param>
		protected void SetMenuOptions(string currentItemText, NRDataSet dataSetBeingSelected, List<DatabaseObjectTypes> groupsBelowCurrentLevel)
		{
			// Keep hold of this stuff in case they right-click a series and pick an option to mass-select below
			_dataSet = dataSetBeingSelected;
			// The click handlers later index into this list by level. Each visible option
			// therefore needs the list to still hold that many entries when it is clicked.
			_groupsBeneath = groupsBelowCurrentLevel;

			// An undefined data set hides every option and returns before the group list is read,
			// so no option can be clicked until the menu is set up again.
			if (dataSetBeingSelected == NRDataSet.None)
			{
				// Nothing to select based on Dataset being undefined
				tsmiSelectionOption1.Visible = false;
				tsmiSelectionOption2.Visible = false;
				tsmiSelectionOption3.Visible = false;
				return;
			}

			// The group list must hold at most MAX_LEVELS entries. A fourth entry makes
			// GetMenuItemForLevel throw partway through, after the first three options are already
			// updated.
			for (int i = 0; i < groupsBelowCurrentLevel.Count; i++)
			{
				GetMenuItemForLevel(i + 1).Visible = true;
				GetMenuItemForLevel(i + 1).Text = string.Format(MENU_ITEM_TEXT, AttributeHandler.GetDisplayName(dataSetBeingSelected), AttributeHandler.GetPluralDisplayName(groupsBelowCurrentLevel[i]), currentItemText);
			}

			// This hides the options left over from an earlier, longer list. For example, two
			// groups show options 1 and 2, and this loop hides option 3.
			for (int i = groupsBelowCurrentLevel.Count + 1; i <= MAX_LEVELS; i++)
			{
				GetMenuItemForLevel(i).Visible = false;
			}
		}

		/// <summary>
		/// Sets the context menu options based on the Selected dataset to be selected, and the current level hierarchy
		/// </summary>
		public void SetMenuOptions(DatabaseEntity currentItem, NRDataSet dataSetBeingSelected, List<DatabaseObjectTypes> groupsBelowCurrentLevel)
		{
			// Stays blank when no item is given, so the option text ends with "in ".
			string currentItemText = string.Empty;
			if (currentItem != null)
			{
				// A null item leaves the previous parent entity in place, and later events will
				// report that entity.
				_parentEntity = currentItem;
				currentItemText = currentItem.GetUniqueName();
			}

			SetMenuOptions(currentItemText, dataSetBeingSelected, groupsBelowCurrentLevel);
		}

		/// <summary>
		/// Retrieve the MenuItem by level
		/// </summary>
		private ToolStripMenuItem GetMenuItemForLevel(int level)
		{
			switch (level)
			{
				case 1:
					return tsmiSelectionOption1;
				case 2:
					return tsmiSelectionOption2;
				case 3:
					return tsmiSelectionOption3;
				default:
					// Only levels 1 to MAX_LEVELS have a menu item.
					throw new ArgumentException("Level " + level + " is not available");
			}
		}

		/// <summary>
		/// Lowest Level Mass-Selection
		/// </summary>
		private void tsmiSelectionOption3_Click(object sender, EventArgs e)
		{
			doMassSelectionRequested(GetTypeForLevel(3));
		}

		/// <summary>
		/// Second Level Mass-Selection
		/// </summary>
		private void tsmiSelectionOption2_Click(object sender, EventArgs e)
		{
			doMassSelectionRequested(GetTypeForLevel(2));
		}

		/// <summary>
		/// First Level Mass-Selection
		/// </summary>
		private void tsmiSelectionOption1_Click(object sender, EventArgs e)
		{
			doMassSelectionRequested(GetTypeForLevel(1));
		}

		protected DatabaseObjectTypes GetTypeForLevel(int level)
		{
			// Levels are 1-based, matching the option numbers, so level 1 reads the first group.
			return _groupsBeneath[level - 1];
		}

		/// <summary>
		/// The event for a Mass-Selection request
		/// </summary>
		private void doMassSelectionRequested(DatabaseObjectTypes typeToBeSelected)
		{
			// With no subscribers a click does nothing.
			if (MassSelectionRequested != null)
			{
				MassSelectionRequested.Invoke(this, new MassSelectionEventArgs(_parentEntity, _dataSet, typeToBeSelected));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tsmiSelectionOption1 = new ToolStripMenuItem();
			this.tsmiSelectionOption2 = new ToolStripMenuItem();
			this.tsmiSelectionOption3 = new ToolStripMenuItem();
			this.SuspendLayout();

			this.Items.AddRange(new ToolStripItem[] {
				this.tsmiSelectionOption1,
				this.tsmiSelectionOption2,
				this.tsmiSelectionOption3 });

			// tsmiSelectionOption1
			this.tsmiSelectionOption1.Name = "tsmiSelectionOption1";
			this.tsmiSelectionOption1.AutoSize = true;
			this.tsmiSelectionOption1.Text = "Select DataSet for all 1st Group in Database Entity";
			this.tsmiSelectionOption1.Visible = false;
			this.tsmiSelectionOption1.Click += new EventHandler(this.tsmiSelectionOption1_Click);

			// tsmiSelectionOption2
			this.tsmiSelectionOption2.Name = "tsmiSelectionOption2";
			this.tsmiSelectionOption2.AutoSize = true;
			this.tsmiSelectionOption2.Text = "Select DataSet for all 2nd Group in Database Entity";
			this.tsmiSelectionOption2.Visible = false;
			this.tsmiSelectionOption2.Click += new EventHandler(this.tsmiSelectionOption2_Click);

			// tsmiSelectionOption3
			this.tsmiSelectionOption3.Name = "tsmiSelectionOption3";
			this.tsmiSelectionOption3.AutoSize = true;
			this.tsmiSelectionOption3.Text = "Select DataSet for all 3rd Group in Database Entity";
			this.tsmiSelectionOption3.Visible = false;
			this.tsmiSelectionOption3.Click += new EventHandler(this.tsmiSelectionOption3_Click);

			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// Event Args for the Mass-Selection event
	/// </summary>
	public class MassSelectionEventArgs : EventArgs
	{
		public MassSelectionEventArgs(DatabaseEntity parentEntity, NRDataSet dataSet, DatabaseObjectTypes levelToBeSelected)
		{
			ParentEntity = parentEntity;
			DataSet = dataSet;
			LevelToBeSelected = levelToBeSelected;
		}

		public DatabaseEntity ParentEntity { get; private set; }
		public NRDataSet DataSet { get; private set; }
		public DatabaseObjectTypes LevelToBeSelected { get; private set; }
	}
}
