// Stand-in for the third-party suite's LookAndFeel: the skin name is stored and read
// back, and turned into a small colour palette for the stand-in controls.
using System;
using System.Drawing;

namespace DevExpress.LookAndFeel;

public class UserLookAndFeel
{
    private readonly Action _changed;
    private string _skinName = string.Empty;
    private bool _useDefaultLookAndFeel = true;

    internal UserLookAndFeel(Action changed) => _changed = changed;

    public string SkinName
    {
        get => _skinName;
        set { _skinName = value ?? string.Empty; _changed(); }
    }

    public bool UseDefaultLookAndFeel
    {
        get => _useDefaultLookAndFeel;
        set { _useDefaultLookAndFeel = value; _changed(); }
    }

    internal Skin Skin => _useDefaultLookAndFeel ? Skin.Default : Skin.Named(_skinName);

    public void SetSkinStyle(string skinName)
    {
        _skinName = skinName ?? string.Empty;
        _useDefaultLookAndFeel = false;
        _changed();
    }

    public void SetUltraFlatStyle() => SetSkinStyle(string.Empty);
}

// The palette a skin name stands for: Back fills, Fore writes, Accent marks checked/selected.
internal sealed class Skin
{
    internal static readonly Skin Default = new Skin(SystemColors.Control, SystemColors.ControlText, Color.FromArgb(173, 199, 233));
    private static readonly Skin Black = new Skin(Color.FromArgb(43, 43, 43), Color.White, Color.FromArgb(86, 128, 194));
    private static readonly Skin Asphalt = new Skin(Color.FromArgb(92, 99, 107), Color.White, Color.FromArgb(226, 150, 52));
    private static readonly Skin MoneyTwins = new Skin(Color.FromArgb(193, 216, 246), Color.Black, Color.FromArgb(255, 206, 110));

    internal readonly Color Back;
    internal readonly Color Fore;
    internal readonly Color Accent;

    private Skin(Color back, Color fore, Color accent)
    {
        Back = back;
        Fore = fore;
        Accent = accent;
    }

    internal static Skin Named(string name)
    {
        switch (name)
        {
            case "Black":
                return Black;
            case "The Asphalt World":
                return Asphalt;
            case "Money Twins":
                return MoneyTwins;
            default:
                return Default;
        }
    }

    // Back moved a fraction t of the way to Fore: headers, caption bars and borders.
    internal Color Tint(float t) => Mix(Back, Fore, t);

    internal static Color Mix(Color a, Color b, float t) => Color.FromArgb((int)(a.R + (b.R - a.R) * t), (int)(a.G + (b.G - a.G) * t), (int)(a.B + (b.B - a.B) * t));
}
