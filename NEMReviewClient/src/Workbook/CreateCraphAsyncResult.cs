using System;
using System.Threading;


namespace NEM_Review_Client.Workbook
{
    /// <summary>
    /// Holds a result that is already finished. The wait handle is created signalled,
    /// so waiting on it returns at once.
    /// </summary>
    public class CreateCraphAsyncResult : IAsyncResult
    {
        Graph asyncState;
        WaitHandle waitHandle;
        bool completedSycnhronously;
        bool isCompleted;

        public CreateCraphAsyncResult(Graph result)
        {
            asyncState = result;
            waitHandle = new ManualResetEvent(true);
            completedSycnhronously = true;
            isCompleted = true;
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
            get { return completedSycnhronously; }
        }

        public bool IsCompleted
        {
            get { return isCompleted; }
        }

        #endregion
    }
}
