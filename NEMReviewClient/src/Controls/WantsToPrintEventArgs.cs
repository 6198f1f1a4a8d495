using System;
using System.Drawing.Printing;

namespace NEM_Review_Client.Controls
{
    public class WantsToPrintEventArgs : EventArgs
    {
        public WantsToPrintEventArgs(PrintDocument doc)
        {
            PrinterDocument = doc;
        }

        // Null when the tab has no chart yet.
        public PrintDocument PrinterDocument { get; }
    }
}
