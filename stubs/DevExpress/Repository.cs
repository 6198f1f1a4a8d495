// Stand-in for the third-party suite's in-place editor descriptions ("repository
// items"). They only describe an editor; the tree list opens the matching Windows Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository;

/// <summary>
/// Describes in-place editors as plain settings objects that the tree list reads when it opens a
/// control over a cell; only the range track bar reports its own changes, through the callback
/// given to its constructor.
/// </summary>
public class RepositoryItem : Component, ISupportInitialize
{
    public string Name { get; set; }

    public bool AutoHeight { get; set; } = true;

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
}

public class RepositoryItemCollection : List<RepositoryItem>
{
}

public class RepositoryItemButtonEdit : RepositoryItem
{
    public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
}

public class RepositoryItemTextEdit : RepositoryItem
{
}

public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
{
}

public class RepositoryItemComboBox : RepositoryItemButtonEdit
{
    public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
}

public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
{
}

public class RepositoryItemColorEdit : RepositoryItemButtonEdit
{
    public HorzAlignment ColorAlignment { get; set; }
}

public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
{
    public FormatInfo DisplayFormat { get; } = new FormatInfo();

    public FormatInfo EditFormat { get; } = new FormatInfo();

    public bool IsFloatValue { get; set; } = true;

    public MaskProperties Mask { get; } = new MaskProperties();
}

/// <summary>
/// Only code in the same assembly can create one here, unlike the suite, where this class has a
/// public parameterless constructor.
/// </summary>
public class RepositoryItemRangeTrackBar : RepositoryItem
{
    private readonly Action _changed;
    private int _minimum;
    private int _maximum = 10;
    private int _tickFrequency = 1;

    internal RepositoryItemRangeTrackBar(Action changed) => _changed = changed;

    public int Minimum
    {
        get => _minimum;
        set { _minimum = value; _changed(); }
    }

    public int Maximum
    {
        get => _maximum;
        set { _maximum = value; _changed(); }
    }

    public int TickFrequency
    {
        get => _tickFrequency;
        set { _tickFrequency = value; _changed(); }
    }
}

public struct TrackBarRange
{
    public TrackBarRange(int minimum, int maximum)
    {
        Minimum = minimum;
        Maximum = maximum;
    }

    public int Minimum { get; set; }

    public int Maximum { get; set; }
}

public class EditorButtonCollection : List<EditorButton>
{
}

public class ComboBoxItemCollection
{
    private readonly List<object> _items = new List<object>();

    public int Add(object item)
    {
        _items.Add(item);
        return _items.Count - 1;
    }

    public void AddRange(object[] items) => _items.AddRange(items);

    public void Clear() => _items.Clear();

    internal object[] ToArray() => _items.ToArray();
}

public class MaskProperties
{
    public string EditMask { get; set; }
}
