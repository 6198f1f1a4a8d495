// Stand-in for the third-party tab control of the main window and the series selectors,
// on TabControl/TabPage: owner-drawn headers with images and a close button, and a
// SelectedPageChanged raised once for each real change of the selected page.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab;

public enum ClosePageButtonShowMode
{
    Default,
    InAllTabPageHeaders
}

[Flags]
public enum TabButtons
{
    Close = 1,
    Default = 2
}

public enum TabButtonShowMode
{
    Default,
    Always
}

public enum TabHeaderLocation
{
    Top,
    Bottom
}

public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

/// <summary>
/// Carries only the newly selected page; DevExpress's TabPageChangedEventArgs also gives the page
/// selected before, as PrevPage.
/// </summary>
public class TabPageChangedEventArgs : EventArgs
{
    public TabPageChangedEventArgs(XtraTabPage page) => Page = page;

    public XtraTabPage Page { get; }
}

public class XtraTabPage : TabPage
{
    private DefaultBoolean _showCloseButton;

    public DefaultBoolean ShowCloseButton
    {
        get => _showCloseButton;
        set { _showCloseButton = value; Parent?.Invalidate(); }
    }

    public string Tooltip
    {
        get => ToolTipText;
        set => ToolTipText = value;
    }
}

public class XtraTabPageCollection : IEnumerable
{
    private readonly XtraTabControl _owner;

    internal XtraTabPageCollection(XtraTabControl owner) => _owner = owner;

    private TabControl.TabPageCollection Pages => ((TabControl)_owner).TabPages;

    public int Count => Pages.Count;

    public XtraTabPage this[int index] => (XtraTabPage)Pages[index];

    public void Add(XtraTabPage page) => _owner.Mutate(null, () => Pages.Add(page));

    public void AddRange(XtraTabPage[] pages)
    {
        foreach (XtraTabPage page in pages)
            Add(page);
    }

    public void Insert(int index, XtraTabPage page) => _owner.Mutate(null, () => Pages.Insert(index, page));

    public void RemoveAt(int index) => _owner.Mutate(Pages[index], () => Pages.RemoveAt(index));

    public void Clear() => _owner.Mutate(null, () => Pages.Clear());

    public IEnumerator GetEnumerator() => Pages.Cast<XtraTabPage>().ToArray().GetEnumerator();
}

public class XtraTabControl : TabControl, ISupportInitialize
{
    private const int WM_LBUTTONDOWN = 0x201;
    private ClosePageButtonShowMode _closePageButtonShowMode;
    private XtraTabPage _shownPage;
    private int _mutating;

    public XtraTabControl()
    {
        TabPages = new XtraTabPageCollection(this);
        LookAndFeel = new UserLookAndFeel(Invalidate);
        DrawMode = TabDrawMode.OwnerDrawFixed;
        Padding = new Point(12, 4);
        ShowToolTips = true;
    }

    public event TabPageChangedEventHandler SelectedPageChanged;

    public event EventHandler CloseButtonClick;

    public new XtraTabPageCollection TabPages { get; }

    public new AppearanceObject Appearance { get; } = new AppearanceObject();

    public UserLookAndFeel LookAndFeel { get; }

    public ClosePageButtonShowMode ClosePageButtonShowMode
    {
        get => _closePageButtonShowMode;
        set { _closePageButtonShowMode = value; Invalidate(); }
    }

    // Pages carry their own close buttons; the header-area buttons are kept as set.
    public TabButtons HeaderButtons { get; set; }

    public TabButtonShowMode HeaderButtonsShowMode { get; set; }

    public TabHeaderLocation HeaderLocation
    {
        get => Alignment == TabAlignment.Bottom ? TabHeaderLocation.Bottom : TabHeaderLocation.Top;
        set => Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : TabAlignment.Top;
    }

    public ImageList Images
    {
        get => ImageList;
        set => ImageList = value;
    }

    public XtraTabPage SelectedTabPage
    {
        get => SelectedTab as XtraTabPage;
        set
        {
            if (value != null && base.TabPages.Contains(value))
                SelectedTab = value;
            SyncSelection();
        }
    }

    public int SelectedTabPageIndex
    {
        get => SelectedIndex;
        set { SelectedIndex = value; SyncSelection(); }
    }

    /// <summary>
    /// Empty in this stub, so settings made between BeginInit and EndInit take effect at once;
    /// DevExpress's control holds off its layout and updates until EndInit.
    /// </summary>
    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    public XtraTabHitInfo CalcHitInfo(Point point)
    {
        for (int i = 0; i < base.TabPages.Count; i++)
        {
            if (GetTabRect(i).Contains(point))
                return new XtraTabHitInfo(base.TabPages[i] as XtraTabPage);
        }
        return new XtraTabHitInfo(null);
    }

    // Every change to the pages runs here: the selected page stays selected, a removed
    // selected page hands the selection to the page before it, and SelectedPageChanged is
    // raised once afterwards if the selected page is a different one.
    internal void Mutate(Control removed, Action change)
    {
        if (_mutating > 0)
        {
            change();
            return;
        }
        TabPage before = SelectedTab;
        int removedIndex = removed is TabPage page ? base.TabPages.IndexOf(page) : -1;
        _mutating++;
        try
        {
            change();
            if (before != null && before != removed && base.TabPages.Contains(before))
            {
                if (SelectedTab != before)
                    SelectedTab = before;
            }
            else if (removedIndex >= 0 && before == removed && base.TabPages.Count > 0)
                SelectedIndex = Math.Min(Math.Max(removedIndex - 1, 0), base.TabPages.Count - 1);
        }
        finally
        {
            _mutating--;
        }
        SyncSelection();
    }

    private void SyncSelection()
    {
        if (_mutating > 0)
            return;
        XtraTabPage page = SelectedTab as XtraTabPage;
        if (page == _shownPage)
            return;
        _shownPage = page;
        Invalidate();
        if (page != null)
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(page));
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        SyncSelection();
    }

    protected override Control.ControlCollection CreateControlsInstance() => new PageControls(this);

    private bool ShowsCloseButton(TabPage page)
    {
        return _closePageButtonShowMode == ClosePageButtonShowMode.InAllTabPageHeaders
            && page is XtraTabPage xtraPage && xtraPage.ShowCloseButton != DefaultBoolean.False;
    }

    private static Rectangle CloseBox(Rectangle tab) => new Rectangle(tab.Right - 15, tab.Y + (tab.Height - 9) / 2, 9, 9);

    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WM_LBUTTONDOWN)
        {
            long lParam = m.LParam.ToInt64();
            Point point = new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF));
            for (int i = 0; i < base.TabPages.Count; i++)
            {
                if (ShowsCloseButton(base.TabPages[i]) && Rectangle.Inflate(CloseBox(GetTabRect(i)), 3, 3).Contains(point))
                {
                    CloseButtonClick?.Invoke(this, new ClosePageButtonEventArgs((XtraTabPage)base.TabPages[i]));
                    return;
                }
            }
        }
        base.WndProc(ref m);
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        TabPage page = base.TabPages[e.Index];
        Skin skin = LookAndFeel.Skin;
        Rectangle bounds = e.Bounds;
        Color back = e.Index == SelectedIndex ? Skin.Mix(skin.Back, Color.White, 0.3f) : skin.Back;
        Color fore = Appearance.Options.UseForeColor ? Appearance.ForeColor : skin.Fore;
        if (e.Index == SelectedIndex && back.GetBrightness() > 0.6f && fore.GetBrightness() > 0.6f)
            fore = Color.Black;
        using (SolidBrush brush = new SolidBrush(back))
        {
            e.Graphics.FillRectangle(brush, bounds);
        }
        int x = bounds.X + 5;
        if (ImageList != null && page.ImageIndex >= 0 && page.ImageIndex < ImageList.Images.Count)
        {
            ImageList.Draw(e.Graphics, x, bounds.Y + (bounds.Height - ImageList.ImageSize.Height) / 2, page.ImageIndex);
            x += ImageList.ImageSize.Width + 3;
        }
        bool close = ShowsCloseButton(page);
        Rectangle text = Rectangle.FromLTRB(x, bounds.Y, close ? bounds.Right - 17 : bounds.Right - 2, bounds.Bottom);
        TextRenderer.DrawText(e.Graphics, page.Text, Font, text, fore,
            TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        if (close)
        {
            Rectangle box = CloseBox(bounds);
            using (Pen pen = new Pen(fore, 2))
            {
                e.Graphics.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom);
                e.Graphics.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top);
            }
        }
    }

    private sealed class PageControls : TabControl.ControlCollection
    {
        private readonly XtraTabControl _tabs;

        public PageControls(XtraTabControl owner) : base(owner) => _tabs = owner;

        public override void Add(Control value) => _tabs.Mutate(null, () => base.Add(value));

        public override void Remove(Control value) => _tabs.Mutate(value, () => base.Remove(value));
    }
}
