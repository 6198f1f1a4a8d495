// Stand-in for the third-party tab control's close-button arguments and hit test.
using System;

namespace DevExpress.XtraTab.ViewInfo;

public class ClosePageButtonEventArgs : EventArgs
{
    public ClosePageButtonEventArgs(XtraTabPage page) => Page = page;

    public XtraTabPage Page { get; }
}

public class XtraTabHitInfo
{
    public XtraTabHitInfo(XtraTabPage page) => Page = page;

    public XtraTabPage Page { get; }
}
