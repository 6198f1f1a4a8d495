// Stand-in for the third-party tree list's columns: caption, field name, editor, width,
// visibility and order, sorting, and the column collection.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Data;

namespace DevExpress.XtraTreeList.Columns;

/// <summary>
/// Columns hold their settings and call back into the owning tree list on each change. Caption,
/// field, editor, fixing, visibility, order and sorting rebuild the grid's columns, while the two
/// width settings only resize the matching grid column. The collection attaches each added column
/// to the tree and detaches each removed one.
/// </summary>
public enum FixedStyle
{
    None,
    /// <summary>
    /// The suite's Right value is missing here, so only left-fixed columns are frozen.
    /// </summary>
    Left
}

public class TreeListOptionsColumn
{
    public bool AllowEdit { get; set; } = true;

    public bool AllowSort { get; set; } = true;
}

public class TreeListColumn
{
    internal TreeList Tree;
    internal int WidthValue = 75;
    private string _caption = string.Empty;
    private string _fieldName = string.Empty;
    private RepositoryItem _columnEdit;
    private FixedStyle _fixed;
    private int _minWidth = 20;
    private bool _visible;
    private int _visibleIndex = -1;
    private SortOrder _sortOrder;

    public string Name { get; set; }

    public string Caption
    {
        get => _caption;
        set { _caption = value ?? string.Empty; Tree?.ColumnsChanged(); }
    }

    public string FieldName
    {
        get => _fieldName;
        set { _fieldName = value ?? string.Empty; Tree?.ColumnsChanged(); }
    }

    public RepositoryItem ColumnEdit
    {
        get => _columnEdit;
        set { _columnEdit = value; Tree?.ColumnsChanged(); }
    }

    public FixedStyle Fixed
    {
        get => _fixed;
        set { _fixed = value; Tree?.ColumnsChanged(); }
    }

    public int MinWidth
    {
        get => _minWidth;
        set { _minWidth = value; Tree?.ColumnWidthChanged(this); }
    }

    public int Width
    {
        get => WidthValue;
        set { WidthValue = value; Tree?.ColumnWidthChanged(this); }
    }

    // A column made visible without an index goes after the visible ones; hiding keeps the
    // index, so a column shown again returns to its place.
    public bool Visible
    {
        get => _visible;
        set
        {
            _visible = value;
            if (value && _visibleIndex < 0 && Tree != null)
                _visibleIndex = Tree.NextVisibleIndex(this);
            Tree?.ColumnsChanged();
        }
    }

    public int VisibleIndex
    {
        get => _visibleIndex;
        set { _visibleIndex = value; Tree?.ColumnsChanged(); }
    }

    public UnboundColumnType UnboundType { get; set; }

    // Siblings are ordered by this column's values.
    public SortOrder SortOrder
    {
        get => _sortOrder;
        set { _sortOrder = value; Tree?.ColumnsChanged(); }
    }

    public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

    public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

    public void BestFit() => Tree?.BestFit(this);

    internal string HeaderText => _caption.Length > 0 ? _caption : _fieldName;
}

public class TreeListColumnCollection : Collection<TreeListColumn>
{
    private readonly TreeList _tree;

    internal TreeListColumnCollection(TreeList tree) => _tree = tree;

    public TreeListColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);

    public TreeListColumn Add()
    {
        TreeListColumn column = new TreeListColumn();
        Add(column);
        return column;
    }

    public void AddRange(TreeListColumn[] columns)
    {
        _tree.BeginUpdate();
        foreach (TreeListColumn column in columns)
            Add(column);
        _tree.EndUpdate();
    }

    protected override void InsertItem(int index, TreeListColumn item)
    {
        base.InsertItem(index, item);
        item.Tree = _tree;
        if (item.Visible && item.VisibleIndex < 0)
            item.VisibleIndex = _tree.NextVisibleIndex(item);
        _tree.ColumnsChanged();
    }

    protected override void RemoveItem(int index)
    {
        this[index].Tree = null;
        base.RemoveItem(index);
        _tree.ColumnsChanged();
    }
}
