// Stand-in (issue 5) for the third-party suite's appearance helpers: the Appearance objects the
// designers fill in, and the enums the screens name.
using System;
using System.Drawing;

namespace DevExpress.Utils;

public enum HorzAlignment
{
    Default,
    Center
}

public enum DefaultBoolean
{
    Default,
    True,
    False
}

public enum FormatType
{
    None,
    Numeric
}

public class FormatInfo
{
    public FormatType FormatType { get; set; }
}

public class AppearanceObject
{
    private readonly Action _changed;
    private Color _backColor;
    private Color _foreColor;
    private Font _font;

    internal AppearanceObject(Action changed = null)
    {
        _changed = changed;
        Options = new AppearanceOptions(changed);
        TextOptions = new TextOptions(changed);
    }

    public Color BackColor
    {
        get => _backColor;
        set { _backColor = value; _changed?.Invoke(); }
    }

    public Color BackColor2 { get; set; }

    public Color ForeColor
    {
        get => _foreColor;
        set { _foreColor = value; _changed?.Invoke(); }
    }

    public Font Font
    {
        get => _font;
        set { _font = value; _changed?.Invoke(); }
    }

    public AppearanceOptions Options { get; }

    public TextOptions TextOptions { get; }
}

public class AppearanceOptions
{
    private readonly Action _changed;
    private bool _useBackColor;
    private bool _useFont;
    private bool _useForeColor;

    internal AppearanceOptions(Action changed) => _changed = changed;

    public bool UseBackColor
    {
        get => _useBackColor;
        set { _useBackColor = value; _changed?.Invoke(); }
    }

    public bool UseFont
    {
        get => _useFont;
        set { _useFont = value; _changed?.Invoke(); }
    }

    public bool UseForeColor
    {
        get => _useForeColor;
        set { _useForeColor = value; _changed?.Invoke(); }
    }

    public bool UseTextOptions { get; set; }
}

public class TextOptions
{
    private readonly Action _changed;
    private HorzAlignment _hAlignment;

    internal TextOptions(Action changed) => _changed = changed;

    public HorzAlignment HAlignment
    {
        get => _hAlignment;
        set { _hAlignment = value; _changed?.Invoke(); }
    }
}
