/*
 * Turns on all-painting-in-WM_PAINT and optimized double buffering through the passed style
 * setter, but only when a setter is given and the program is not running in a terminal server
 * session.
 */
using System.Windows.Forms;

namespace NEM_Review_Client.Utility
{
    internal static class ControlDrawingFunctions
    {
        public static void SetStyleToBuffered(SetStyleDelegate setStyleFunction)
        {
            if (setStyleFunction != null)
            {
                if (!SystemInformation.TerminalServerSession)
                {
                    setStyleFunction(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                }
            }
        }

    }
}
