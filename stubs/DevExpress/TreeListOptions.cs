// Stand-in (issue 5) for the third-party tree list's events, options and drag mode.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList;

public enum TreeListDragNodesMode
{
    None,
    Standard
}

public delegate void NodeEventHandler(object sender, NodeEventArgs e);

public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

public class NodeEventArgs : EventArgs
{
    public NodeEventArgs(TreeListNode node) => Node = node;

    public TreeListNode Node { get; }
}

public class CellValueChangedEventArgs : NodeEventArgs
{
    public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
    {
        Column = column;
        Value = value;
    }

    public TreeListColumn Column { get; }

    public object Value { get; }
}

public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
{
    public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node)
    {
        Column = column;
        Appearance = appearance;
    }

    public TreeListColumn Column { get; }

    public AppearanceObject Appearance { get; }
}

public class TreeListOptionsView
{
    private readonly Action _changed;
    private bool _showIndicator = true;
    private bool _showRoot = true;

    internal TreeListOptionsView(Action changed) => _changed = changed;

    public bool ShowIndicator
    {
        get => _showIndicator;
        set { _showIndicator = value; _changed(); }
    }

    public bool ShowRoot
    {
        get => _showRoot;
        set { _showRoot = value; _changed(); }
    }
}

public class TreeListOptionsBehavior
{
    // Kept as set: the callers search and filter by hiding nodes themselves.
    public bool AllowIncrementalSearch { get; set; }

    public bool EnableFiltering { get; set; }
}

public class TreeListOptionsSelection
{
    private readonly Action _changed;
    private bool _multiSelect;

    internal TreeListOptionsSelection(Action changed) => _changed = changed;

    public bool MultiSelect
    {
        get => _multiSelect;
        set { _multiSelect = value; _changed(); }
    }
}
