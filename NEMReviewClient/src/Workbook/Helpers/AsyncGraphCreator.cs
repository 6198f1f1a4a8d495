/*
 * Runs a graph builder's asynchronous creation and reports the outcome through one of three
 * callbacks: created, aborted on cancellation, or error. _CallbackFired lets at most one callback
 * fire per run. It is reset, together with a new cancellation source, each time CreateGraphAsync
 * starts. Exceptions are rethrown after their callback, so the returned task also faults or
 * cancels.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using NEM_Review_Client.Workbook.ScatterGraph;

using Serilog;

namespace NEM_Review_Client.Workbook.Helpers
{
    internal class AsyncGraphCreator: IDisposable
    {
        private readonly ILogger _logger = Log.ForContext<AsyncGraphCreator>();
        /// <summary>
        /// Checked and set by each do* method, so only the first outcome of a run reaches a
        /// callback.
        /// </summary>
        private bool _CallbackFired;
        private AsyncCallback _GraphCreatedCallback;
        private AsyncCallback _GraphAbortedCallback;
        private AsyncCallback _GraphErrorCallback;

        private CancellationTokenSource CancellationTokenSource = new CancellationTokenSource();

        GraphBuilder graphBuilder;

        public AsyncGraphCreator(GraphBuilder builder, AsyncCallback callback, AsyncCallback abortedCallback, AsyncCallback errorCallback)
        {
            graphBuilder = builder;
            _GraphCreatedCallback = callback;
            _GraphAbortedCallback = abortedCallback;
            _GraphErrorCallback = errorCallback;
        }

        private void doCreationComplete(Graph graph)
        {
            if (!_CallbackFired)
            {
                _CallbackFired = true;
                _GraphCreatedCallback?.Invoke(new CreateCraphAsyncResult(graph));
            }
        }
        private void doCreationAborted()
        {
            if (!_CallbackFired)
            {
                _CallbackFired = true;
                // The aborted callback receives null rather than a result object.
                _GraphAbortedCallback?.Invoke(null);
            }
        }
        private void doCreationError(Exception ex)
        {
            if (!_CallbackFired)
            {
                _CallbackFired = true;
                _GraphErrorCallback?.Invoke(new GraphCreationErrorAsyncResult(ex));
            }
        }
        /// <summary>
        /// Returns the creation task as a plain Task; callers get the graph through the created
        /// callback.
        /// </summary>
        public virtual Task CreateGraphAsync()
        {
            CancellationTokenSource = new CancellationTokenSource();
            _CallbackFired = false;
            return CreateGraph();
        }
        private async Task<Graph> CreateGraph()
        {
            try
            {
                Graph graph = await graphBuilder.CreateGraph();
                doCreationComplete(graph);
                return graph;
            }
            catch (OperationCanceledException)
            {
                doCreationAborted();
                throw;
            }
            catch (Exception e)
            {
                // Logged before the error callback, then rethrown so anyone awaiting the task sees
                // it too.
                _logger.Error(e, "Error");
                doCreationError(e);
                throw;
            }
        }
        /// <summary>
        /// Cancels both this creator's token source and the builder itself.
        /// </summary>
        public void Cancel()
        {
            CancellationTokenSource.Cancel();
            graphBuilder.Cancel();
        }
        public void Dispose()
        {
            // Callbacks are cleared before Cancel, so any outcome reported after this point finds
            // no callback to invoke.
            _GraphCreatedCallback = null;
            _GraphAbortedCallback = null;
            _GraphErrorCallback = null;
            Cancel();
        }
    }
}
