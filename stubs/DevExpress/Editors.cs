// Stand-in for the third-party suite's buttons, group box and range track bar, on
// Windows Forms Button, Panel and Control: skinned flat buttons, toggle buttons with radio groups,
// a captioned container and a two-thumb track bar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public enum ImageLocation
{
    Default,
    MiddleLeft
}

public class SimpleButton : Button
{
    private ImageLocation _imageLocation;

    public SimpleButton()
    {
        TextImageRelation = TextImageRelation.ImageBeforeText;
        LookAndFeel = new UserLookAndFeel(ApplyLook);
        ApplyLook();
    }

    public UserLookAndFeel LookAndFeel { get; }

    public ImageLocation ImageLocation
    {
        get => _imageLocation;
        set
        {
            _imageLocation = value;
            ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
        }
    }

    /// <summary>
    /// This stub paints a flat Windows Forms button in one of a few fixed colours, unlike the
    /// suite, whose skins draw the button from skin images.
    /// </summary>
    protected void ApplyLook()
    {
        Skin skin = LookAndFeel.Skin;
        FlatStyle = FlatStyle.Flat;
        BackColor = Pressed ? skin.Accent : skin.Back;
        ForeColor = skin.Fore;
        FlatAppearance.BorderColor = skin.Tint(0.35f);
    }

    protected virtual bool Pressed => false;
}

public class CheckButton : SimpleButton
{
    private bool _checked;

    public CheckButton()
    {
    }

    public CheckButton(bool check)
    {
        _checked = check;
        ApplyLook();
    }

    public event EventHandler CheckedChanged;

    // -1: not in a group, a click toggles. Otherwise the buttons with the same index under the
    // same parent form a radio group.
    public int GroupIndex { get; set; } = -1;

    public bool Checked
    {
        get => _checked;
        set
        {
            if (_checked == value)
                return;
            // Every state in the group is final before the first event is raised.
            _checked = value;
            List<CheckButton> changed = new List<CheckButton> { this };
            if (value && GroupIndex >= 0 && Parent != null)
            {
                foreach (Control control in Parent.Controls)
                {
                    if (control is CheckButton other && other != this && other._checked && other.GroupIndex == GroupIndex)
                    {
                        other._checked = false;
                        changed.Add(other);
                    }
                }
            }
            foreach (CheckButton button in changed)
            {
                button.ApplyLook();
                button.OnCheckedChanged(EventArgs.Empty);
            }
        }
    }

    protected override bool Pressed => _checked;

    protected virtual void OnCheckedChanged(EventArgs e) => CheckedChanged?.Invoke(this, e);

    protected override void OnClick(EventArgs e)
    {
        Checked = GroupIndex < 0 ? !_checked : true;
        base.OnClick(e);
    }
}

public class GroupControl : Panel, ISupportInitialize
{
    private const int CaptionHeight = 19;

    public GroupControl()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        Padding = new Padding(2, CaptionHeight + 1, 2, 2);
        LookAndFeel = new UserLookAndFeel(Invalidate);
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public UserLookAndFeel LookAndFeel { get; }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
        if (Appearance.Options.UseBackColor)
            BackColor = Appearance.BackColor;
        Invalidate();
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Skin skin = LookAndFeel.Skin;
        Rectangle bar = new Rectangle(0, 0, Width, CaptionHeight);
        using (SolidBrush brush = new SolidBrush(skin.Tint(0.15f)))
        {
            e.Graphics.FillRectangle(brush, bar);
        }
        Font font = Appearance.Options.UseFont && Appearance.Font != null ? Appearance.Font : Font;
        TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix
            | (Appearance.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
        TextRenderer.DrawText(e.Graphics, Text, font, Rectangle.Inflate(bar, -4, 0), skin.Fore, flags);
        using (Pen pen = new Pen(skin.Tint(0.35f)))
        {
            e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }
}

public class RangeTrackBarControl : Control
{
    private const int ThumbWidth = 7;
    private TrackBarRange _value;
    private int _dragging = -1;

    public RangeTrackBarControl()
    {
        SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        Properties = new RepositoryItemRangeTrackBar(Invalidate);
        Size = new Size(200, 45);
    }

    public RepositoryItemRangeTrackBar Properties { get; }

    /// <summary>
    /// Setting the value here only clamps, orders and repaints, and no change event is raised,
    /// unlike the suite's track bar, which raises EditValueChanged.
    /// </summary>
    public TrackBarRange Value
    {
        get => _value;
        set
        {
            int max = Clamp(value.Maximum);
            _value = new TrackBarRange(Math.Min(Clamp(value.Minimum), max), max);
            Invalidate();
        }
    }

    private Rectangle Track => new Rectangle(ThumbWidth, Height / 2 - 2, Math.Max(1, Width - 2 * ThumbWidth), 4);

    private int Span => Math.Max(1, Properties.Maximum - Properties.Minimum);

    private int Clamp(int value) => Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value));

    private int XOf(int value)
    {
        Rectangle track = Track;
        return track.X + (int)((long)(value - Properties.Minimum) * track.Width / Span);
    }

    private int ValueAt(int x)
    {
        Rectangle track = Track;
        return Clamp(Properties.Minimum + (int)Math.Round((double)(x - track.X) * Span / track.Width));
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        Rectangle track = Track;
        g.FillRectangle(SystemBrushes.ControlDark, track);
        int left = XOf(_value.Minimum);
        int right = XOf(_value.Maximum);
        g.FillRectangle(SystemBrushes.Highlight, left, track.Y, right - left, track.Height);
        int frequency = Properties.TickFrequency;
        if (frequency > 0 && Span / frequency <= track.Width / 3)
        {
            for (int v = Properties.Minimum; v <= Properties.Maximum; v += frequency)
                g.DrawLine(SystemPens.ControlDarkDark, XOf(v), track.Bottom + 6, XOf(v), track.Bottom + 10);
        }
        foreach (int x in new[] { left, right })
        {
            Rectangle thumb = new Rectangle(x - ThumbWidth / 2, track.Y - 8, ThumbWidth, track.Height + 16);
            g.FillRectangle(SystemBrushes.ControlLight, thumb);
            g.DrawRectangle(SystemPens.ControlDarkDark, thumb);
        }
    }

    /// <summary>
    /// Only the mouse moves the thumbs in this stub, while the suite's track bar also moves them
    /// with the arrow keys.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        int toMin = Math.Abs(e.X - XOf(_value.Minimum));
        int toMax = Math.Abs(e.X - XOf(_value.Maximum));
        _dragging = toMin < toMax || (toMin == toMax && e.X < XOf(_value.Minimum)) ? 0 : 1;
        OnMouseMove(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (_dragging < 0)
            return;
        int v = ValueAt(e.X);
        Value = _dragging == 0
            ? new TrackBarRange(Math.Min(v, _value.Maximum), _value.Maximum)
            : new TrackBarRange(_value.Minimum, Math.Max(v, _value.Minimum));
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        _dragging = -1;
    }
}
