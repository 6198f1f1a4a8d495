// Stand-in for the third-party suite's editor buttons, named by the series editor's
// designer code.
namespace DevExpress.XtraEditors.Controls;

public enum ButtonPredefines
{
    Default,
    Combo
}

public class EditorButton
{
    public EditorButton() : this(ButtonPredefines.Default)
    {
    }

    public EditorButton(ButtonPredefines kind) => Kind = kind;

    public ButtonPredefines Kind { get; }
}
