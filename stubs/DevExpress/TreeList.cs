// Stand-in for the third-party tree list used by the series editor and the generator
// catalogue: the node tree of TreeListNode.cs shown through a read-only DataGridView (indented
// first column with +/- glyphs), with Windows Forms editors opened over the clicked cell.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList;

/// <summary>
/// Keeps nodes and columns as a model and shows them in a docked DataGridView, one grid row per
/// visible node under expanded parents, tagged with its node. Column or row changes mark the layout
/// dirty and rebuild the grid's columns or rows, unless a shared lock counter from BeginUpdate,
/// BeginUnboundLoad, LockReloadNodes or BeginInit is held, in which case one rebuild runs when the
/// counter returns to zero. A single cell edit on an unsorted column updates only that cell. The
/// _syncing flag keeps grid events caused by these rebuilds from being read as user focus or
/// selection changes. Grid selection is copied back into each node's selected flag. Clicking an
/// editable cell opens a control over it, and Commit stores the result and raises the value events.
/// </summary>
public class TreeList : Control, ISupportInitialize
{
    private const int Indent = 16;
    private static readonly Comparer<object> ValueComparer = Comparer<object>.Create(CompareValues);
    private readonly DataGridView _grid;
    private readonly Dictionary<TreeListNode, int> _rowOf = new Dictionary<TreeListNode, int>();
    private readonly HashSet<TreeListColumn> _hiddenByUser = new HashSet<TreeListColumn>();
    private readonly ContextMenuStrip _columnMenu = new ContextMenuStrip();
    private int _lock;
    private bool _columnsDirty;
    private bool _rowsDirty;
    private bool _syncing;
    private int _nextId;
    private TreeListNode _focusedNode;
    private TreeListColumn _focusedColumn;
    private Control _editor;
    private TreeListNode _editNode;
    private TreeListColumn _editColumn;

    public TreeList()
    {
        Columns = new TreeListColumnCollection(this);
        Nodes = new TreeListNodes(this, null);
        LookAndFeel = new UserLookAndFeel(ApplySkin);
        _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            AutoGenerateColumns = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = true,
            EnableHeadersVisualStyles = false,
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
            RowHeadersWidth = 24
        };
        _grid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
        _grid.CurrentCellChanged += GridCurrentCellChanged;
        _grid.SelectionChanged += GridSelectionChanged;
        _grid.CellMouseClick += GridCellMouseClick;
        _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && NodeAt(e.RowIndex).Nodes.Count > 0) { NodeAt(e.RowIndex).Expanded ^= true; } };
        _grid.CellFormatting += GridCellFormatting;
        _grid.CellPainting += GridCellPainting;
        _grid.ColumnHeaderMouseClick += GridHeaderMouseClick;
        _grid.ColumnWidthChanged += (s, e) => { if (!_syncing && e.Column.Tag is TreeListColumn c) { c.WidthValue = e.Column.Width; } };
        _grid.Scroll += (s, e) => CloseEditor(true);
        Controls.Add(_grid);
        ApplySkin();
    }

    public event CancelEventHandler ShowingEditor;

    public event EventHandler ShownEditor;

    public event NodeEventHandler AfterFocusNode;

    public event CellValueChangedEventHandler CellValueChanging;

    public event CellValueChangedEventHandler CellValueChanged;

    public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

    public TreeListColumnCollection Columns { get; }

    public TreeListNodes Nodes { get; }

    public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

    public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

    public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

    public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

    public UserLookAndFeel LookAndFeel { get; }

    // Kept as set: rows are not dragged in this stand-in.
    public TreeListDragNodesMode DragNodesMode { get; set; }

    public int ColumnPanelRowHeight
    {
        get => _grid.ColumnHeadersHeight;
        set => _grid.ColumnHeadersHeight = value;
    }

    public TreeListNode FocusedNode => _focusedNode;

    public TreeListColumn FocusedColumn => _focusedColumn ?? DisplayColumns().FirstOrDefault();

    public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
    {
        TreeListNode node = new TreeListNode(this, parentNode, _nextId++);
        (parentNode?.Nodes ?? Nodes).Items.Add(node);
        if (nodeData is object[] values)
        {
            for (int i = 0; i < values.Length && i < Columns.Count; i++)
                node.SetValue(i, values[i]);
        }
        RowsChanged();
        return node;
    }

    // A null destination makes the node a root node; a move under its own subtree is ignored.
    public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
    {
        // The loop is the only check made; the method returns nothing here, while the suite's
        // MoveNode returns a bool telling whether the node was moved.
        for (TreeListNode p = destinationNode; p != null; p = p.ParentNode)
        {
            if (p == sourceNode)
                return;
        }
        sourceNode.Siblings.Items.Remove(sourceNode);
        sourceNode.ParentNode = destinationNode;
        (destinationNode?.Nodes ?? Nodes).Items.Add(sourceNode);
        RowsChanged();
    }

    public void ExpandAll()
    {
        BeginUpdate();
        foreach (TreeListNode node in AllNodes(Nodes))
            node.Expanded = true;
        EndUpdate();
    }

    public void BeginUpdate() => _lock++;

    public void EndUpdate() => Unlock();

    public void BeginUnboundLoad() => _lock++;

    public void EndUnboundLoad() => Unlock();

    public void LockReloadNodes() => _lock++;

    public void UnlockReloadNodes() => Unlock();

    public void BeginInit()
    {
        _lock++;
        _columnsDirty = true;
    }

    public void EndInit() => Unlock();

    private void Unlock()
    {
        if (_lock > 0 && --_lock == 0)
            Flush();
    }

    private void Flush()
    {
        if (_columnsDirty)
            LayoutColumns();
        else if (_rowsDirty)
            LayoutRows();
    }

    internal void ColumnsChanged()
    {
        _columnsDirty = true;
        if (_lock == 0)
            Flush();
    }

    internal void RowsChanged()
    {
        _rowsDirty = true;
        if (_lock == 0)
            Flush();
    }

    internal void NodesCleared(bool root)
    {
        if (root)
        {
            _nextId = 0;
            _focusedNode = null;
        }
        RowsChanged();
    }

    internal TreeListColumn ColumnOf(object columnId) => columnId switch
    {
        TreeListColumn column => column,
        string fieldName => Columns[fieldName],
        int index when index >= 0 && index < Columns.Count => Columns[index],
        _ => null
    };

    internal int NextVisibleIndex(TreeListColumn except) => Columns.Where(c => c.Visible && c != except).Select(c => c.VisibleIndex).DefaultIfEmpty(-1).Max() + 1;

    internal void NodeValueChanged(TreeListNode node, TreeListColumn column)
    {
        if (column.SortOrder != SortOrder.None)
        {
            RowsChanged();
            return;
        }
        DataGridViewColumn gridColumn = GridColumn(column);
        if (!_rowsDirty && gridColumn != null && _rowOf.TryGetValue(node, out int row))
            _grid.Rows[row].Cells[gridColumn.Index].Value = node.GetValue(column);
    }

    internal void NodeSelectedChanged(TreeListNode node)
    {
        if (_rowsDirty || !_rowOf.TryGetValue(node, out int row))
            return;
        _syncing = true;
        if (node.SelectedFlag && !OptionsSelection.MultiSelect)
            _grid.ClearSelection();
        _grid.Rows[row].Selected = node.SelectedFlag;
        _syncing = false;
        ReadSelection();
    }

    internal void ColumnWidthChanged(TreeListColumn column)
    {
        DataGridViewColumn gridColumn = GridColumn(column);
        if (gridColumn != null)
        {
            _syncing = true;
            gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
            gridColumn.Width = Math.Max(column.Width, gridColumn.MinimumWidth);
            _syncing = false;
        }
    }

    internal void BestFit(TreeListColumn column)
    {
        bool treeColumn = DisplayColumns().FirstOrDefault() == column;
        Font headerFont = _grid.ColumnHeadersDefaultCellStyle.Font ?? _grid.Font;
        int width = TextRenderer.MeasureText(column.HeaderText, headerFont).Width;
        foreach (TreeListNode node in ShownNodes())
        {
            int indent = treeColumn ? IndentOf(node) : 0;
            width = Math.Max(width, indent + TextRenderer.MeasureText(Convert.ToString(node.GetValue(column)), _grid.Font).Width);
        }
        column.Width = Math.Max(column.MinWidth, width + 12);
    }

    private IEnumerable<TreeListColumn> DisplayColumns() => Columns.Where(c => c.Visible).OrderBy(c => c.Fixed == FixedStyle.Left ? 0 : 1).ThenBy(c => c.VisibleIndex);

    private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
    {
        foreach (TreeListNode node in nodes.Items.ToArray())
        {
            yield return node;
            foreach (TreeListNode child in AllNodes(node.Nodes))
                yield return child;
        }
    }

    private List<TreeListNode> ShownNodes()
    {
        List<TreeListNode> shown = new List<TreeListNode>();
        AddShown(Nodes, shown);
        return shown;
    }

    private static void AddShown(TreeListNodes nodes, List<TreeListNode> shown)
    {
        foreach (TreeListNode node in nodes.Items)
        {
            if (node.Visible)
            {
                shown.Add(node);
                if (node.Expanded)
                    AddShown(node.Nodes, shown);
            }
        }
    }

    private int IndentOf(TreeListNode node) => (node.Level + (OptionsView.ShowRoot ? 1 : 0)) * Indent;

    private DataGridViewColumn GridColumn(TreeListColumn column) => _grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);

    private TreeListNode NodeAt(int row) => (TreeListNode)_grid.Rows[row].Tag;

    private TreeListColumn ColumnAt(int column) => (TreeListColumn)_grid.Columns[column].Tag;

    private void LayoutColumns()
    {
        _columnsDirty = false;
        CloseEditor(false);
        _syncing = true;
        _grid.Rows.Clear();
        _grid.Columns.Clear();
        _grid.RowHeadersVisible = OptionsView.ShowIndicator;
        Skin skin = LookAndFeel.Skin;
        foreach (TreeListColumn column in DisplayColumns())
        {
            DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn
            {
                Tag = column,
                HeaderText = column.HeaderText,
                MinimumWidth = Math.Max(2, column.MinWidth),
                SortMode = DataGridViewColumnSortMode.Programmatic
            };
            gridColumn.Width = Math.Max(column.Width, gridColumn.MinimumWidth);
            gridColumn.HeaderCell.Style.Alignment = column.AppearanceHeader.TextOptions.HAlignment == HorzAlignment.Center
                ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
            if (column.ColumnEdit is RepositoryItemHyperLinkEdit)
            {
                gridColumn.DefaultCellStyle.ForeColor = skin.Back.GetBrightness() < 0.5f ? Color.LightSkyBlue : Color.Blue;
                gridColumn.DefaultCellStyle.Font = new Font(Font, FontStyle.Underline);
            }
            _grid.Columns.Add(gridColumn);
            gridColumn.HeaderCell.SortGlyphDirection = column.SortOrder;
            gridColumn.Frozen = column.Fixed == FixedStyle.Left;
        }
        _syncing = false;
        LayoutRows();
    }

    private void LayoutRows()
    {
        _rowsDirty = false;
        CloseEditor(false);
        // Only the first column with a sort order is used, and a header click clears the others,
        // so there is no multi-column sorting as the suite offers.
        TreeListColumn sortColumn = Columns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
        if (sortColumn != null)
            Sort(Nodes, sortColumn);
        List<TreeListNode> shown = ShownNodes();
        if (_focusedNode == null || !shown.Contains(_focusedNode))
            _focusedNode = shown.FirstOrDefault();
        _syncing = true;
        int top = _grid.FirstDisplayedScrollingRowIndex;
        _grid.Rows.Clear();
        _rowOf.Clear();
        if (_grid.Columns.Count > 0 && shown.Count > 0)
        {
            _grid.Rows.Add(shown.Count);
            for (int r = 0; r < shown.Count; r++)
            {
                DataGridViewRow row = _grid.Rows[r];
                row.Tag = shown[r];
                _rowOf[shown[r]] = r;
                foreach (DataGridViewColumn gridColumn in _grid.Columns)
                    row.Cells[gridColumn.Index].Value = shown[r].GetValue(gridColumn.Tag);
            }
            ShowFocusAndSelection();
            if (top > 0)
                _grid.FirstDisplayedScrollingRowIndex = Math.Min(top, shown.Count - 1);
        }
        _syncing = false;
    }

    // Puts the grid's current cell and selected rows back to the model's focused and selected nodes.
    private void ShowFocusAndSelection()
    {
        if (_focusedNode == null || !_rowOf.TryGetValue(_focusedNode, out int row))
            return;
        bool syncing = _syncing;
        _syncing = true;
        DataGridViewColumn focusColumn = GridColumn(_focusedColumn) ?? _grid.Columns[0];
        _grid.CurrentCell = _grid.Rows[row].Cells[focusColumn.Index];
        _focusedColumn = (TreeListColumn)focusColumn.Tag;
        _grid.ClearSelection();
        foreach (TreeListNode node in _rowOf.Keys.Where(n => n.SelectedFlag))
            _grid.Rows[_rowOf[node]].Selected = true;
        if (!OptionsSelection.MultiSelect && _grid.SelectedRows.Count == 0)
            _grid.Rows[row].Selected = true;
        _syncing = syncing;
        ReadSelection();
    }

    // The grid re-binds when it first gets a binding context and moves its current cell; the
    // model's focus and selection are put back without raising focus events.
    protected override void OnBindingContextChanged(EventArgs e)
    {
        _syncing = true;
        base.OnBindingContextChanged(e);
        _syncing = false;
        ShowFocusAndSelection();
    }

    private static void Sort(TreeListNodes nodes, TreeListColumn column)
    {
        List<TreeListNode> sorted = column.SortOrder == SortOrder.Descending
            ? nodes.Items.OrderByDescending(n => n.GetValue(column), ValueComparer).ToList()
            : nodes.Items.OrderBy(n => n.GetValue(column), ValueComparer).ToList();
        nodes.Items.Clear();
        nodes.Items.AddRange(sorted);
        foreach (TreeListNode node in sorted)
            Sort(node.Nodes, column);
    }

    private static int CompareValues(object a, object b)
    {
        if (a is IComparable comparable && b != null && a.GetType() == b.GetType())
            return comparable.CompareTo(b);
        return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
    }

    private void ReadSelection()
    {
        foreach (DataGridViewRow row in _grid.Rows)
            ((TreeListNode)row.Tag).SelectedFlag = row.Selected;
    }

    private void ApplySkin()
    {
        Skin skin = LookAndFeel.Skin;
        _grid.BackgroundColor = skin.Tint(0.05f);
        _grid.GridColor = skin.Tint(0.3f);
        _grid.DefaultCellStyle.BackColor = skin.Back;
        _grid.DefaultCellStyle.ForeColor = skin.Fore;
        _grid.DefaultCellStyle.SelectionBackColor = skin.Accent;
        _grid.DefaultCellStyle.SelectionForeColor = skin.Accent.GetBrightness() > 0.6f ? Color.Black : Color.White;
        foreach (DataGridViewCellStyle style in new[] { _grid.ColumnHeadersDefaultCellStyle, _grid.RowHeadersDefaultCellStyle })
        {
            style.BackColor = skin.Tint(0.15f);
            style.ForeColor = skin.Fore;
        }
        ColumnsChanged();
    }

    // The grid always allows several rows (setting a row's Selected needs that); without
    // MultiSelect a user selection keeps only the current row.
    private void GridSelectionChanged(object sender, EventArgs e)
    {
        if (_syncing)
            return;
        if (!OptionsSelection.MultiSelect && _grid.SelectedRows.Count > 1 && _grid.CurrentRow != null)
        {
            _syncing = true;
            _grid.ClearSelection();
            _grid.CurrentRow.Selected = true;
            _syncing = false;
        }
        ReadSelection();
    }

    private void GridCurrentCellChanged(object sender, EventArgs e)
    {
        DataGridViewCell cell = _grid.CurrentCell;
        if (_syncing || cell == null)
            return;
        _focusedColumn = ColumnAt(cell.ColumnIndex);
        TreeListNode node = NodeAt(cell.RowIndex);
        if (node != _focusedNode)
        {
            CloseEditor(true);
            _focusedNode = node;
            AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
        }
    }

    private void GridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left)
            return;
        TreeListNode node = NodeAt(e.RowIndex);
        TreeListColumn column = ColumnAt(e.ColumnIndex);
        int glyph = IndentOf(node) - Indent;
        if (e.ColumnIndex == 0 && node.Nodes.Count > 0 && glyph >= 0 && e.X >= glyph && e.X < glyph + Indent)
        {
            node.Expanded = !node.Expanded;
            return;
        }
        if (column.OptionsColumn.AllowEdit)
        {
            _focusedColumn = column;
            ShowEditor(node, column);
        }
    }



    private void GridHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        TreeListColumn column = ColumnAt(e.ColumnIndex);
        if (e.Button == MouseButtons.Right)
        {
            ShowColumnMenu(column);
        }
        else if (e.Button == MouseButtons.Left && column.OptionsColumn.AllowSort)
        {
            SortOrder order = column.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            BeginUpdate();
            foreach (TreeListColumn other in Columns)
                other.SortOrder = SortOrder.None;
            column.SortOrder = order;
            EndUpdate();
        }
    }

    // Right-click on a header: hide that column, or show again one hidden here.
    private void ShowColumnMenu(TreeListColumn column)
    {
        // The suite's header menu also offers sorting, best fit and a column chooser; here it
        // holds only a hide entry and one show entry per column hidden through this menu.
        _columnMenu.Items.Clear();
        ToolStripItem hide = _columnMenu.Items.Add("Hide This Column", null, (s, e) => { _hiddenByUser.Add(column); column.Visible = false; });
        hide.Enabled = DisplayColumns().Count() > 1;
        foreach (TreeListColumn hidden in _hiddenByUser.Where(c => !c.Visible && Columns.Contains(c)).ToList())
        {
            _columnMenu.Items.Add("Show " + hidden.HeaderText.Replace(Environment.NewLine, " "), null, (s, e) => { _hiddenByUser.Remove(hidden); hidden.Visible = true; });
        }
        _columnMenu.Show(Cursor.Position);
    }

    private void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex < 0)
            return;
        if (e.Value is Color color)
        {
            e.CellStyle.BackColor = color;
            e.CellStyle.SelectionBackColor = color;
            e.Value = string.Empty;
            e.FormattingApplied = true;
        }
        if (NodeCellStyle != null)
        {
            Font font = e.CellStyle.Font ?? _grid.Font;
            AppearanceObject appearance = new AppearanceObject { Font = font };
            NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(NodeAt(e.RowIndex), ColumnAt(e.ColumnIndex), appearance));
            if (appearance.Font != font)
                e.CellStyle.Font = appearance.Font;
        }
    }

    // The first column is drawn here: indentation by level, a +/- box for nodes with children.
    private void GridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex != 0)
            return;
        TreeListNode node = NodeAt(e.RowIndex);
        bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
        Rectangle bounds = e.CellBounds;
        Graphics g = e.Graphics;
        using (SolidBrush brush = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
        {
            g.FillRectangle(brush, bounds);
        }
        using (Pen grid = new Pen(_grid.GridColor))
        {
            g.DrawLine(grid, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
            g.DrawLine(grid, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
        }
        Color fore = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
        int indent = IndentOf(node);
        if (indent > 0 && node.Nodes.Count > 0)
        {
            Rectangle box = new Rectangle(bounds.X + indent - Indent + 3, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
            using (Pen pen = new Pen(fore))
            {
                g.DrawRectangle(pen, box);
                g.DrawLine(pen, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                if (!node.Expanded)
                    g.DrawLine(pen, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
            }
        }
        Rectangle text = Rectangle.FromLTRB(bounds.X + indent + 2, bounds.Y, bounds.Right - 2, bounds.Bottom);
        TextRenderer.DrawText(g, Convert.ToString(e.FormattedValue), e.CellStyle.Font ?? _grid.Font, text, fore,
            TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        e.Handled = true;
    }

    // ShowingEditor runs first (it may cancel or refill a combo's items); the editor then reads
    // the items and the cell value. A hyperlink cell opens no control: ShownEditor is its click.
    private void ShowEditor(TreeListNode node, TreeListColumn column)
    {
        CloseEditor(true);
        CancelEventArgs showing = new CancelEventArgs();
        ShowingEditor?.Invoke(this, showing);
        if (showing.Cancel)
            return;
        DataGridViewColumn gridColumn = GridColumn(column);
        if (gridColumn == null || !_rowOf.TryGetValue(node, out int row))
            return;
        object value = node.GetValue(column);
        Control editor;
        switch (column.ColumnEdit)
        {
            case RepositoryItemHyperLinkEdit _:
                ShownEditor?.Invoke(this, EventArgs.Empty);
                return;
            case RepositoryItemColorEdit _:
                ShownEditor?.Invoke(this, EventArgs.Empty);
                // The suite drops down a color palette inside the cell; here a modal ColorDialog
                // opens instead, and an OK result is committed at once.
                using (ColorDialog dialog = new ColorDialog { Color = value is Color color ? color : Color.Black, FullOpen = true })
                {
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                        Commit(node, column, dialog.Color);
                }
                return;
            case RepositoryItemComboBox combo:
                ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                box.Items.AddRange(combo.Items.ToArray());
                box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(i => Convert.ToString(i) == Convert.ToString(value));
                box.SelectionChangeCommitted += (s, e) => Commit(node, column, box.SelectedItem);
                editor = box;
                break;
            case RepositoryItemSpinEdit spin:
                // The range is fixed at plus or minus one billion, and the DisplayFormat,
                // EditFormat and Mask settings are not read, whereas the suite applies them;
                // IsFloatValue only picks two decimal places or none.
                NumericUpDown number = new NumericUpDown { Minimum = -1000000000, Maximum = 1000000000, DecimalPlaces = spin.IsFloatValue ? 2 : 0 };
                number.Value = value == null ? 0 : Convert.ToDecimal(value);
                editor = number;
                break;
            default:
                editor = new TextBox { Text = Convert.ToString(value) };
                break;
        }
        Rectangle cell = _grid.GetCellDisplayRectangle(gridColumn.Index, row, false);
        editor.Bounds = new Rectangle(_grid.Left + cell.X, _grid.Top + cell.Y, cell.Width, cell.Height);
        editor.KeyDown += (s, e) =>
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter)
            {
                CloseEditor(e.KeyCode == Keys.Enter);
                e.Handled = true;
            }
        };
        editor.Leave += (s, e) => BeginInvoke(new Action(() => { if (_editor == editor) { CloseEditor(true); } }));
        _editor = editor;
        _editNode = node;
        _editColumn = column;
        Controls.Add(editor);
        editor.BringToFront();
        editor.Focus();
        if (editor is ComboBox opened)
            opened.DroppedDown = true;
        ShownEditor?.Invoke(this, EventArgs.Empty);
    }

    private void CloseEditor(bool commit)
    {
        Control editor = _editor;
        if (editor == null)
            return;
        _editor = null;
        object value = editor is NumericUpDown number ? number.Value : (object)editor.Text;
        bool hadFocus = editor.ContainsFocus;
        Controls.Remove(editor);
        editor.Dispose();
        if (hadFocus)
            _grid.Focus();
        if (commit && !(editor is ComboBox))
            Commit(_editNode, _editColumn, value);
    }

    // CellValueChanging carries the new value before it is stored, CellValueChanged after.
    private void Commit(TreeListNode node, TreeListColumn column, object value)
    {
        CloseEditor(false);
        if (value == null || Equals(node.GetValue(column), value))
            return;
        CellValueChangedEventArgs args = new CellValueChangedEventArgs(node, column, value);
        // Raised once, just before the value is stored; in the suite CellValueChanging fires while
        // the user is still changing the editor's value.
        CellValueChanging?.Invoke(this, args);
        node.SetValue(column, value);
        CellValueChanged?.Invoke(this, args);
    }
}
