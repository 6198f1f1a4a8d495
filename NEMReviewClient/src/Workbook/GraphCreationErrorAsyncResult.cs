using System;
using System.Threading;

namespace NEM_Review_Client.Workbook
{
    /// <summary>
    /// The finished result of a graph build that failed; AsyncState carries the exception. The
    /// wait handle is already set, so waiting on it returns at once.
    /// </summary>
    public class GraphCreationErrorAsyncResult : IAsyncResult
    {
        Exception asyncState;
        WaitHandle waitHandle;

        public GraphCreationErrorAsyncResult(Exception ex)
        {
            asyncState = ex;
            waitHandle = new ManualResetEvent(true);
        }

        #region IAsyncResult Members

        public object AsyncState
        {
            get { return asyncState; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return waitHandle; }
        }

        public bool CompletedSynchronously
        {
            get { return true; }
        }

        public bool IsCompleted
        {
            get { return true; }
        }

        #endregion
    }
}
