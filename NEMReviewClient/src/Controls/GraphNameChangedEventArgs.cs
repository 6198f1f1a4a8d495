/*
 * Carries the new chart name that GraphBuilderControl passes to GraphNameChanged handlers.
 */
using System;

namespace NEM_Review_Client.Controls
{
    public class GraphNameChangedEventArgs : EventArgs
    {
        public GraphNameChangedEventArgs(string graphName)
        {
            GraphName = graphName;
        }

        public string GraphName { get; }
    }
}
