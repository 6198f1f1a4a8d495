/*
 * Draws two tick-box bitmaps once, in static fields shared by every instance, so no button draws
 * its own. Each button shows one of them as its Image and swaps to the other whenever its checked
 * state changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;

namespace NEM_Review_Client.Controls
{
    // A toggle button that also shows its state as a tick box beside the caption.
    public class TickedCheckButton : CheckButton
    {
        private static readonly Image _ticked = DrawTickBox(true);
        private static readonly Image _unticked = DrawTickBox(false);

        public TickedCheckButton()
        {
            // Starts with the empty box; setting Checked later raises CheckedChanged, which swaps
            // in the matching bitmap.
            Image = _unticked;
            CheckedChanged += new EventHandler(this.TickedCheckButton_CheckedChanged);
        }

        private void TickedCheckButton_CheckedChanged(object sender, EventArgs e)
        {
            Image = Checked ? _ticked : _unticked;
        }

        private static Image DrawTickBox(bool ticked)
        {
            Bitmap box = new Bitmap(14, 14);
            using (Graphics g = Graphics.FromImage(box))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // A 13-wide rectangle covers pixels 0 to 13, so the border fits exactly inside the
                // 14-pixel bitmap.
                g.FillRectangle(Brushes.White, 0, 0, 13, 13);
                g.DrawRectangle(Pens.DimGray, 0, 0, 13, 13);
                if (ticked)
                {
                    using (Pen tick = new Pen(Color.ForestGreen, 2f))
                    {
                        g.DrawLines(tick, new[] { new Point(3, 7), new Point(6, 10), new Point(11, 3) });
                    }
                }
            }
            return box;
        }
    }
}
