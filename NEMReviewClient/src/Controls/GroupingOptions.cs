using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;

using NEM_Review_Client.Workbook;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Controls
{
    /// <summary>
    /// This carries the grouping type just applied. GroupRemoved sends plain EventArgs, so
    /// listeners are not told which type was removed.
    /// </summary>
    public class GroupEventArgs : EventArgs
    {
        DatabaseObjectTypes newGroup;

        public DatabaseObjectTypes NewGroup
        {
            get { return newGroup; }
        }

        public GroupEventArgs(DatabaseObjectTypes newGroup)
        {
            this.newGroup = newGroup;
        }
    }

    public partial class GroupingOptions : UserControl
    {
        #region Constants
        /// <summary>
        /// Levels 1 to 3 map to the three sets of combo box and button. Each level helper throws
        /// ArgumentException outside this range.
        /// </summary>
        private const int MIN_LEVEL = 1;
        private const int MAX_LEVEL = 3;

        private const int NUMBER_OF_FLASHES = 6;
        private const int FLASH_FREQUENCY_MS = 300;

        /// <summary>
        /// This must match the SkinName given to the buttons in the designer, because the flash
        /// toggle compares against it. The buttons set UseDefaultLookAndFeel to false so that their
        /// own skin applies.
        /// </summary>
        private string DEFAULT_SIMPLEBUTTON_STYLE = "Black";
        private string HIGHLIGHTED_SIMPLEBUTTON_STYLE = "Money Twins";

        #endregion

        /// <summary>
        /// Enum to identify the current function for the button:
        /// Group:  Apply a new grouping,
        /// Undo:   Clear all grouping
        /// </summary>
        public enum GroupButtonMode
        {
            /// <summary>
            /// Disabled means no grouping is applied at this level and no different choice is
            /// pending.
            /// </summary>
            Disabled,
            Group,
            /// <summary>
            /// Undo resets the level to the default type and clears all levels below it.
            /// </summary>
            Undo
        }

        #region Member variables

        List<DatabaseObjectTypes> _allAvailableGroupingOptions = new List<DatabaseObjectTypes>();

        private DatabaseObjectTypes _defaultGroupType;
        private DatabaseObjectTypes _groupLevel01;
        private DatabaseObjectTypes _groupLevel02;
        private DatabaseObjectTypes _groupLevel03;

        private bool _suppressEvents = false;
        #endregion

        #region Contructors
        public GroupingOptions()
        {
            InitializeComponent();
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Helper method called basically whenever a comboBox or GroupButton is changed in order to be sure that all relevant controls
        /// are set accordingly.
        /// This method ensures that all grouping options are in order:
        ///     If the selected grouping is any value other than the default, it will unhide the next grouping level
        /// </summary>
        /// <param name="level">The grouping level to set</param>
        /// <param name="newGroupType"></param>
        protected void SetGroupLevel(int level, DatabaseObjectTypes newGroupType)
        {
            if (level > MAX_LEVEL || level < MIN_LEVEL)
            { throw new ArgumentException(String.Format("Cannot set level. Level {0} not supported.", level)); }

            DatabaseObjectTypes currentGroupForLevel = GetGroupingOptionForLevel(level);

            // First clean out all the lower levels
            for (int i = MAX_LEVEL; i > level; i--)
            {
                // Levels are cleared from the deepest upward. With A, B and C at levels 1 to 3,
                // setting level 1 to D raises the removals for levels 3 and 2 before the removal
                // of A and the addition of D.
                ClearGroupLevel(i);
            }

            SetGroupingOptionForLevel(level, newGroupType);

            // GroupRemoved fires whenever this level held a real grouping before, even when
            // another grouping replaces it. A swap therefore raises GroupRemoved and then
            // GroupAdded.
            if (currentGroupForLevel != DatabaseObjectTypes.None && currentGroupForLevel != _defaultGroupType)
            {
                // The series grouping changed, so we push an event
                doGroupRemoved();
            }

            // This fires only when the stored value actually changed to a real grouping. Setting
            // the default or None never raises GroupAdded.
            if (currentGroupForLevel != GetGroupingOptionForLevel(level) &&
                GetGroupingOptionForLevel(level) != _defaultGroupType &&
                GetGroupingOptionForLevel(level) != DatabaseObjectTypes.None)
            {
                // The series grouping changed, so we push an event
                doGroupAdded(new GroupEventArgs(newGroupType));
            }

            // Now for the current level, set everything appropriately
            if (GetGroupingOptionForLevel(level) == _defaultGroupType ||
                GetGroupingOptionForLevel(level) == DatabaseObjectTypes.None)
            {
                // No grouping - so operating on default level
                SetButtonMode(GetButtonForLevel(level), GroupButtonMode.Disabled);

                // Disabled panels to the right if on level less than 3
                if (level != MAX_LEVEL)
                {
                    DisableGroupLevel(level + 1);
                }
            }
            else
            {
                // There selected level is a grouping
                SetButtonMode(GetButtonForLevel(level), GroupButtonMode.Undo);

                if (level != MAX_LEVEL)
                {
                    // The nested SetGroupLevel call resets the level below to the default type, so
                    // that level never keeps a stale choice from before this change.
                    EnableGroupLevel(level + 1);
                }
            }

            // This runs after the value is stored. Selecting the stored option raises
            // SelectedIndexChanged, and the handler finds the text matching the stored grouping.
            // It then sets the same button mode without a flash. An option missing from the list
            // leaves the box with no selection.
            FillComboBox(GetComboBoxForLevel(level), GetUnavailableGroupingOptionsForLevel(level), GetGroupingOptionForLevel(level));
        }

        protected void ClearGroupLevel(int level)
        {
            if (level > MAX_LEVEL || level < MIN_LEVEL)
            { throw new ArgumentException(String.Format("Cannot clear level. Level {0} not supported.", level)); }

            // Level 1 has no panel and is always shown. It can be reset to the default but never
            // cleared or hidden.
            if (level == MIN_LEVEL)
            { throw new ArgumentException("Cannot clear group level 1."); }

            DatabaseObjectTypes currentGroupForLevel = GetGroupingOptionForLevel(level);
            // This stores the enum's zero value, not the default type.
            SetGroupingOptionForLevel(level, 0);
            
            if (currentGroupForLevel != DatabaseObjectTypes.None && currentGroupForLevel != _defaultGroupType)
            {
                // The series grouping changed, so we push an event
                doGroupRemoved();
            }

            DisableGroupLevel(level);
        }

        private void EnableGroupLevel(int level)
        {
            if (level > MAX_LEVEL || level < MIN_LEVEL)
            { throw new ArgumentException(String.Format("Cannot enable level. Level {0} not supported.", level)); }

            if (level == MIN_LEVEL)
            { throw new ArgumentException("Cannot clear group level 1."); }

            System.Windows.Forms.Panel panel = GetPanelForLevel(level);
            panel.Visible = true;
            panel.Enabled = true;


            SetGroupLevel(level, _defaultGroupType);
            FillComboBox(GetComboBoxForLevel(level), GetUnavailableGroupingOptionsForLevel(level), GetGroupingOptionForLevel(level));
        }

        private void DisableGroupLevel(int level)
        {
            if (level > MAX_LEVEL || level < MIN_LEVEL)
            { throw new ArgumentException(String.Format("Cannot disable level. Level {0} not supported.", level)); }

            if (level == MIN_LEVEL)
            { throw new ArgumentException("Cannot disable group level 1."); }


            // The level 3 panel is a child of the level 2 panel, so hiding level 2 also hides
            // level 3 on screen.
            System.Windows.Forms.Panel panel = GetPanelForLevel(level);
            panel.Visible = false;
            panel.Enabled = false;

            // Clear out higher levels
            for (int i = level + 1; i < MAX_LEVEL; i++)
            {
                DisableGroupLevel(i);
            }
        }

        /// <summary>
        /// Helper method to get the unavailable items for a given level.  This is used when filling in the drop down lists at the associated levels.
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        protected List<DatabaseObjectTypes> GetUnavailableGroupingOptionsForLevel(int level)
        {
            // Each level leaves out the groupings chosen above it, so one type cannot be picked at
            // two levels. For level 3, with A and B applied at levels 1 and 2, neither A nor B
            // appears in its list.
            switch (level)
            {
                case (1):
                    {
                        return new List<DatabaseObjectTypes>();
                    }
                case (2):
                    {
                        return new List<DatabaseObjectTypes>() { _groupLevel01 };
                    }
                case (3):
                    {
                        return new List<DatabaseObjectTypes>() { _groupLevel01, _groupLevel02 };
                    }
                default:
                    throw new ArgumentException(String.Format("Cannot get unavailable groups for level. Level {0} not supported.", level));
            }
        }


        protected DatabaseObjectTypes GetGroupingOptionForLevel(int level)
        {
            switch (level)
            {
                case (1):
                    {
                        return _groupLevel01;
                    }
                case (2):
                    {
                        return _groupLevel02;
                    }
                case (3):
                    {
                        return _groupLevel03;
                    }
                default:
                    throw new ArgumentException(String.Format("Cannot get group for level. Level {0} not supported.", level));
            }
        }

        private void SetGroupingOptionForLevel(int level, DatabaseObjectTypes groupingOption)
        {
            switch (level)
            {
                case (1):
                    {
                        _groupLevel01 = groupingOption;
                        break;
                    }
                case (2):
                    {
                        _groupLevel02 = groupingOption;
                        break;
                    }
                case (3):
                    {
                        _groupLevel03 = groupingOption;
                        break;
                    }
                default:
                    throw new ArgumentException(String.Format("Cannot set group for level. Level {0} not supported.", level));
            }
        }

        private DevExpress.XtraEditors.SimpleButton GetButtonForLevel(int level)
        {
            switch (level)
            {
                case (1):
                    {
                        return this.btnGroup1;
                    }
                case (2):
                    {
                        return this.btnGroup2;
                    }
                case (3):
                    {
                        return this.btnGroup3;
                    }
                default:
                    throw new ArgumentException(String.Format("Cannot get button for level. Level {0} not supported.", level));
            }
        }

        private ComboBox GetComboBoxForLevel(int level)
        {
            switch (level)
            {
                case (1):
                    {
                        return this.cbGroup1;
                    }
                case (2):
                    {
                        return this.cbGroup2;
                    }
                case (3):
                    {
                        return this.cbGroup3;
                    }
                default:
                    throw new ArgumentException(String.Format("Cannot get combo box for level. Level {0} not supported.", level));
            }
        }

        private Panel GetPanelForLevel(int level)
        {
            switch (level)
            {
                case (1):
                    {
                        throw new ArgumentException("No panel for level 1.");
                    }
                case (2):
                    {
                        return this.pnlSecondGroupings;
                    }
                case (3):
                    {
                        return this.pnlThirdGroupings;
                    }
                default:
                    throw new ArgumentException(String.Format("Cannot get panel for level. Level {0} not supported.", level));
            }
        }
       
        /// <summary>
        /// Helper method to set the mode for each button.
        /// </summary>
        /// <param name="button">The button to change</param>
        /// <param name="mode">The mode to set the button to</param>
        private void SetButtonMode(DevExpress.XtraEditors.SimpleButton button, GroupButtonMode mode)
        {
            button.Tag = mode;

            switch (mode)
            {
                case (GroupButtonMode.Disabled):
                    {
                        button.Image = global::NEM_Review_Client.Properties.Resources.group_16x16;
                        ttGroup.SetToolTip(button, "Disabled");
                                                
                        button.Enabled = false;
                        break;
                    }
                case (GroupButtonMode.Group):
                    {
                        button.Image = global::NEM_Review_Client.Properties.Resources.group_16x16;
                        ttGroup.SetToolTip(button, "Group");
                        button.Enabled = true;
                        break;
                    }
                case (GroupButtonMode.Undo):
                    {
                        button.Image = global::NEM_Review_Client.Properties.Resources.undo_16x16;
                        ttGroup.SetToolTip(button, "Undo");
                        button.Enabled = true;
                        break;
                    }
                default:
                    {
                        throw new ArgumentException(String.Format("Invalid button mode specified. Mode specified was: {0}", mode));
                    }
            }
        }

        private async Task HighlightButton(DevExpress.XtraEditors.SimpleButton button, int numFlashes, int flashFrequencyMS)
        {
            try
            {
                // Each flash is two toggles. 6 flashes at 300 ms give 12 toggles, about 3.6 s. Any
                // skin other than the default counts as highlighted and is flipped back.
                for (int i = 0; i < (numFlashes * 2); i++)
                {
                    if(button.LookAndFeel.SkinName == DEFAULT_SIMPLEBUTTON_STYLE)
                    {
                        this.ChangeSimpleButtonLookAndFeel(button, HIGHLIGHTED_SIMPLEBUTTON_STYLE);
                    }
                    else
                    {
                        this.ChangeSimpleButtonLookAndFeel(button, DEFAULT_SIMPLEBUTTON_STYLE);
                    }

                    await Task.Delay(flashFrequencyMS);
                }
            }
            catch
            { }
            finally
            {
                // This restores the default skin even if the loop exits early, so the button does
                // not stay highlighted.
                this.ChangeSimpleButtonLookAndFeel(button, DEFAULT_SIMPLEBUTTON_STYLE);
            }
        }

        private void ChangeBackColor(Control c, Color newBackColor)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(
                        () => { ChangeBackColor(c, newBackColor); }));
            }
            else
            {
                c.BackColor = newBackColor;
            }
        }

        private void ChangeSimpleButtonLookAndFeel(DevExpress.XtraEditors.SimpleButton sb, string style)
        {
            // Invoke blocks until the UI thread has run this method again with the same arguments.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(
                        () => { ChangeSimpleButtonLookAndFeel(sb, style); }));
            }
            else
            {
                sb.LookAndFeel.SetSkinStyle(style);
            }
        }
        

        /// <summary>
        /// Change the style of the button.  Occurs when the SelectedIndexChanged event is fired on the associated comboBox
        /// </summary>
        /// <param name="level"></param>
        private async Task DoComboBoxSelectedIndexChangedForLevel(int level)
        {
            string currentGroupingText = AttributeHandler.GetDisplayName(GetGroupingOptionForLevel(level));
            string defaultGroupingText = AttributeHandler.GetDisplayName(_defaultGroupType);

            // This compares display strings, not enum values. Picking the default text while a
            // grouping is applied falls to the last branch. The click then applies the default
            // type and acts like an undo.
            if (GetComboBoxForLevel(level).SelectedItem.Equals(defaultGroupingText) &&
                GetGroupingOptionForLevel(level) == _defaultGroupType)
            {
                // We are removing a grouping, and resetting to the default view.
                SetButtonMode(GetButtonForLevel(level), GroupButtonMode.Disabled);
            }
            else if (GetComboBoxForLevel(level).SelectedItem.Equals(currentGroupingText))
            {
                // The currently selected text is the same as the current grouping - reset the button
                SetButtonMode(GetButtonForLevel(level), GroupButtonMode.Undo);
            }
            else
            {
                // Any pending choice that differs from the applied one arms the button and flashes
                // it.
                SetButtonMode(GetButtonForLevel(level), GroupButtonMode.Group);
                await HighlightButton(GetButtonForLevel(level), NUMBER_OF_FLASHES, FLASH_FREQUENCY_MS);
            }
        }

        /// <summary>
        /// Helper method used to specify the selected grouping item in the given comboBox.  Used to translate to database datatypes.
        /// </summary>
        /// <param name="box">The combo box to get the selected item from</param>
        /// <returns></returns>
        private DatabaseObjectTypes GetGroupFromComboBox(ComboBox box)
        {
            // This maps the display name back to the enum. Display names must be unique across the
            // listed types and match those used in FillComboBox.
            string selected = (string)box.SelectedItem;
            return (DatabaseObjectTypes)AttributeHandler.GetEnumFromDisplayName(selected, typeof(DatabaseObjectTypes));
        }

        /// <summary>
        /// Helper method to fill the given comboBox.  Uses the groupingOptionsToIgnore, if any, and an attribute handler to get the display names for each available database data type.
        /// </summary>
        /// <param name="box">The box to fill</param>
        /// <param name="groupingOptionsToIgnore">Any unavailable items to filter out</param>
        /// <param name="groupingOptionToSelect">The grouping option to set as the selected value of the box</param>
        private void FillComboBox(ComboBox box, List<DatabaseObjectTypes> groupingOptionsToIgnore, DatabaseObjectTypes groupingOptionToSelect)
        {
            box.Items.Clear();
            foreach (DatabaseObjectTypes groupingOption in _allAvailableGroupingOptions)
            {
                if (!groupingOptionsToIgnore.Contains(groupingOption))
                {
                    int index = box.Items.Add(AttributeHandler.GetDisplayName(groupingOption));
                    if (groupingOption == groupingOptionToSelect)
                    {
                        box.SelectedIndex = index;
                    }
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// This method takes in a SeriesOptions and updates the grouping options to reflect the current grouping
        /// for the series
        /// </summary>
        /// <param name="seriesOptions">The series object containing the grouping info</param>
        public void SetGrouping(SeriesOptions seriesOptions)
        {
            SetGrouping(seriesOptions.SelectionOptions);
        }

        /// <summary>
        /// This method takes in a GroupedDatabaseEntities object and updates the grouping options to reflect the current grouping
        /// for the series
        /// </summary>
        /// <param name="groupedEntities">The GroupedDatabaseEntities object containing the info</param>
        public void SetGrouping(GroupedDatabaseEntities groupedEntities)
        {
            // The types already grouped are added so the current groupings can be selected in
            // their boxes, even when they are not in GroupableObjectTypes.
            List<DatabaseObjectTypes> allPossibleGroupingOptions = new List<DatabaseObjectTypes>();
            allPossibleGroupingOptions.AddRange(groupedEntities.GroupableObjectTypes);
            allPossibleGroupingOptions.AddRange(groupedEntities.GroupedTypes);

            SetGrouping(groupedEntities.BaseDBObjectType, allPossibleGroupingOptions, groupedEntities.GroupedTypes);
        }

        /// <summary>
        /// This method allows the user to specify a list of available grouping options along with the objects that they currently wish to
        /// have displayed in the grouping options control
        /// </summary>
        /// <param name="baseType">The 'default' base type - to be displayed when no grouping is selected</param>
        /// <param name="allPossibleGroupingOptions">All possible grouping options that are available</param>
        /// <param name="currentGroupingLevels">The currently set grouping options - to determine what to set the comboBoxes as initially</param>
        public void SetGrouping(DatabaseObjectTypes baseType, List<DatabaseObjectTypes> allPossibleGroupingOptions, List<DatabaseObjectTypes> currentGroupingLevels)
        {
            _defaultGroupType = baseType;
            // The caller's list is kept by reference and read again on every refill.
            _allAvailableGroupingOptions = allPossibleGroupingOptions;

            // Events stay off while the control is synced to an existing grouping, so listeners
            // only hear about user changes. The levels must be set in this order because each
            // SetGroupLevel call resets every level below it. Only the first three entries are
            // used. An empty list leaves level 1 at the default, with levels 2 and 3 hidden.
            _suppressEvents = true;
            // Resetting level 1 first clears and hides levels 2 and 3 left over from any previous
            // series.
            SetGroupLevel(1, _defaultGroupType);
            if(currentGroupingLevels.Count > 0)
            {
                SetGroupLevel(1, currentGroupingLevels[0]);
                if (currentGroupingLevels.Count > 1)
                {
                    SetGroupLevel(2, currentGroupingLevels[1]);
                    if (currentGroupingLevels.Count > 2)
                    {
                        SetGroupLevel(3, currentGroupingLevels[2]);
                    }
                }
            }
            _suppressEvents = false;
        }
        #endregion

        #region "Button Click Events"

        /// <summary>
        /// Decides what action to invoke for a given level, based on the current mode of the associated button
        /// </summary>
        /// <param name="level"></param>
        private void DoButtonClickForLevel(int level)
        {
            // The Tag holds the mode last set by SetButtonMode. A Disabled mode does nothing on
            // click.
            GroupButtonMode currentMode = (GroupButtonMode)GetButtonForLevel(level).Tag;
            if (currentMode == GroupButtonMode.Group)
            {
                SetGroupLevel(level, GetGroupFromComboBox(GetComboBoxForLevel(level)));
            }
            else if (currentMode == GroupButtonMode.Undo)
            {
                // Undo resets only this level and the levels below it. Levels above keep their
                // grouping.
                SetGroupLevel(level, _defaultGroupType);
            }
        }

        private void btnGroup1_Click(object sender, EventArgs e)
        {
            int level = 1;
            DoButtonClickForLevel(level);
        }

        private void btnGroup2_Click(object sender, EventArgs e)
        {
            int level = 2;
            DoButtonClickForLevel(level);
        }

        private void btnGroup3_Click(object sender, EventArgs e)
        {
            int level = 3;
            DoButtonClickForLevel(level);
        }
        #endregion

        #region "comboBox SelectedIndexChanged events"
        /// <summary>
        /// async void matches the EventHandler signature. The handler returns to the message loop
        /// at the first await, so the flash runs while the UI stays responsive.
        /// </summary>
        private async void cbGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int level = 1;
            await DoComboBoxSelectedIndexChangedForLevel(level);
        }

        private async void cbGroup2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int level = 2;
            await DoComboBoxSelectedIndexChangedForLevel(level);
        }

        private async void cbGroup3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int level = 3;
            await DoComboBoxSelectedIndexChangedForLevel(level);
        }
        #endregion

        #region "Custom events"
        GroupAddedDelegate groupAdded;
        /// <summary>
        /// The explicit accessors forward to the private delegate field, which doGroupAdded reads
        /// directly.
        /// </summary>
        public event GroupAddedDelegate GroupAdded
        {
            add { groupAdded += value; }
            remove { groupAdded -= value; }
        }
        /// <summary>
        /// Both raise methods check _suppressEvents, so no event is raised while SetGrouping is
        /// syncing.
        /// </summary>
        private void doGroupAdded(GroupEventArgs e)
        {
            if (!_suppressEvents)
            {
                if (groupAdded != null) { groupAdded(this, e); }
            }
        }

        GroupRemovedDelegate groupRemoved;
        public event GroupRemovedDelegate GroupRemoved
        {
            add { groupRemoved += value; }
            remove { groupRemoved -= value; }
        }
        private void doGroupRemoved()
        {
            if (!_suppressEvents)
            {
                if (groupRemoved != null) { groupRemoved(this, new EventArgs()); }
            }
        }
        #endregion
    }
}
