// Stand-in for the third-party tree list's nodes: a real tree (parent, children, next
// sibling, ids in creation order) holding one value per column.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes;

public class TreeListNode
{
    internal bool SelectedFlag;
    private readonly TreeList _tree;
    private readonly Dictionary<TreeListColumn, object> _values = new Dictionary<TreeListColumn, object>();
    private bool _expanded;
    private bool _visible = true;

    internal TreeListNode(TreeList tree, TreeListNode parent, int id)
    {
        _tree = tree;
        ParentNode = parent;
        Id = id;
        Nodes = new TreeListNodes(tree, this);
    }

    public TreeListNodes Nodes { get; }

    public TreeListNode ParentNode { get; internal set; }

    public TreeListNode NextNode
    {
        get
        {
            List<TreeListNode> siblings = Siblings.Items;
            int index = siblings.IndexOf(this);
            return index >= 0 && index + 1 < siblings.Count ? siblings[index + 1] : null;
        }
    }

    // Creation order since the tree's nodes were last cleared.
    public int Id { get; }

    public object Tag { get; set; }

    /// <summary>
    /// Only stored here: unlike Expanded and Visible, setting it neither tells the tree nor
    /// repaints, whereas in DevExpress a new Checked value shows in the node's check box.
    /// </summary>
    public bool Checked { get; set; }

    public bool Expanded
    {
        get => _expanded;
        set
        {
            if (_expanded != value)
            {
                _expanded = value;
                _tree.RowsChanged();
            }
        }
    }

    public bool Visible
    {
        get => _visible;
        set
        {
            if (_visible != value)
            {
                _visible = value;
                _tree.RowsChanged();
            }
        }
    }

    public bool Selected
    {
        get => SelectedFlag;
        set { SelectedFlag = value; _tree.NodeSelectedChanged(this); }
    }

    internal TreeListNodes Siblings => ParentNode?.Nodes ?? _tree.Nodes;

    /// <summary>
    /// Internal in this stub, whereas DevExpress's TreeListNode exposes Level publicly.
    /// </summary>
    internal int Level
    {
        get
        {
            int level = 0;
            for (TreeListNode p = ParentNode; p != null; p = p.ParentNode)
                level++;
            return level;
        }
    }

    // The id is a column, a field name or a column index; one naming no column is ignored.
    public void SetValue(object columnId, object value)
    {
        TreeListColumn column = _tree.ColumnOf(columnId);
        if (column != null)
        {
            _values[column] = value;
            _tree.NodeValueChanged(this, column);
        }
    }

    public object GetValue(object columnId)
    {
        TreeListColumn column = _tree.ColumnOf(columnId);
        return column != null && _values.TryGetValue(column, out object value) ? value : null;
    }
}

public class TreeListNodes : IEnumerable<TreeListNode>
{
    internal readonly List<TreeListNode> Items = new List<TreeListNode>();
    private readonly TreeList _tree;
    private readonly TreeListNode _parent;

    internal TreeListNodes(TreeList tree, TreeListNode parent)
    {
        _tree = tree;
        _parent = parent;
    }

    public int Count => Items.Count;

    public TreeListNode this[int index] => Items[index];

    public void Clear()
    {
        Items.Clear();
        _tree.NodesCleared(_parent == null);
    }

    public void Remove(TreeListNode node)
    {
        if (Items.Remove(node))
            _tree.RowsChanged();
    }

    // A snapshot, so callers may change the tree while they walk it.
    public IEnumerator<TreeListNode> GetEnumerator() => ((IEnumerable<TreeListNode>)Items.ToArray()).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
