/*
 * Carries one GraphView, fixed at construction and read-only, to event handlers.
 */
using System;

namespace NEM_Review_Client.Controls
{
    public class ViewChangedEventArgs : EventArgs
    {
        public ViewChangedEventArgs(GraphView newView)
        {
            NewView = newView;
        }

        public GraphView NewView { get; }
    }
}
