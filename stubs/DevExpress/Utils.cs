// Stand-in for the third-party suite's appearance helpers: the Appearance objects the
// designers fill in, and the enums the screens name.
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

// Read by the owning control when it lays out or paints (group controls apply it at EndInit).
public class AppearanceObject
{
    public Color BackColor { get; set; }

    public Color BackColor2 { get; set; }

    public Color ForeColor { get; set; }

    public Font Font { get; set; }

    public AppearanceOptions Options { get; } = new AppearanceOptions();

    public TextOptions TextOptions { get; } = new TextOptions();
}

public class AppearanceOptions
{
    public bool UseBackColor { get; set; }

    public bool UseFont { get; set; }

    public bool UseForeColor { get; set; }

    public bool UseTextOptions { get; set; }
}

public class TextOptions
{
    public HorzAlignment HAlignment { get; set; }
}
