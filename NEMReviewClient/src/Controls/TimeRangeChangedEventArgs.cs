using System;

namespace NEM_Review_Client.Controls
{
    // No payload: handlers read the new times from the sender.
    public class TimeRangeChangedEventArgs : EventArgs
    {
    }
}
