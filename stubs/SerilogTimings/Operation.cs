// Stand-in for the SerilogTimings package (not served here): the timed operation that
// LoggerOperationExtensions.TimeOperation returns. Written from its one caller, NEMReviewClient.NRDatabase NRDatabase.cs.
using System;
using System.Diagnostics;
using System.Linq;
using Serilog;
using Serilog.Events;

namespace SerilogTimings
{
    /// <summary>
    /// Times a piece of work and writes one event with the elapsed milliseconds when it ends.
    /// A timed operation (TimeOperation) completes when disposed; a begun operation
    /// (BeginOperation) must be completed with Complete(), or its Dispose writes it as abandoned.
    /// </summary>
    public class Operation : IDisposable
    {
        private readonly ILogger _logger;
        private readonly string _messageTemplate;
        private readonly object[] _args;
        private readonly bool _completeOnDispose;
        private readonly Stopwatch _stopwatch;
        private bool _ended;

        internal Operation(ILogger logger, string messageTemplate, object[] args, bool completeOnDispose)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _messageTemplate = messageTemplate ?? throw new ArgumentNullException(nameof(messageTemplate));
            _args = args ?? new object[0];
            _completeOnDispose = completeOnDispose;
            _stopwatch = Stopwatch.StartNew();
        }

        /// <summary>
        /// Time elapsed since the operation started.
        /// </summary>
        public TimeSpan Elapsed => _stopwatch.Elapsed;

        /// <summary>
        /// Writes the completion event (Information) with the elapsed time. Later calls do nothing.
        /// </summary>
        public void Complete()
        {
            Write(LogEventLevel.Information, "completed");
        }

        /// <summary>
        /// Ends the operation without writing anything.
        /// </summary>
        public void Cancel()
        {
            _ended = true;
            _stopwatch.Stop();
        }

        public void Dispose()
        {
            if (_completeOnDispose)
            {
                Write(LogEventLevel.Information, "completed");
            }
            else
            {
                Write(LogEventLevel.Warning, "abandoned");
            }
        }

        private void Write(LogEventLevel level, string outcome)
        {
            if (_ended)
            {
                return;
            }

            _ended = true;
            _stopwatch.Stop();
            var elapsed = _stopwatch.Elapsed.TotalMilliseconds;
            _logger.Write(level, _messageTemplate + " " + outcome + " in {Elapsed:0.0} ms", _args.Concat(new object[] { elapsed }).ToArray());
        }
    }
}
