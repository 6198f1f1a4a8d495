// Stand-in for the third-party tree list's events, options and drag mode.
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

// Options are read when the tree lays out its grid.
public class TreeListOptionsView
{
    public bool ShowIndicator { get; set; } = true;

    public bool ShowRoot { get; set; } = true;
}

public class TreeListOptionsBehavior
{
    // Kept as set: the callers search and filter by hiding nodes themselves.
    public bool AllowIncrementalSearch { get; set; }

    public bool EnableFiltering { get; set; }
}

public class TreeListOptionsSelection
{
    public bool MultiSelect { get; set; }
}
