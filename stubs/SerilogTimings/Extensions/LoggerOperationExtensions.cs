// Stand-in for the SerilogTimings package (not served here): the ILogger extensions that
// NEMReviewClient.NRDatabase NRDatabase.cs calls (`using (_logger.TimeOperation(template, args...))`).
using Serilog;

namespace SerilogTimings.Extensions
{
    public static class LoggerOperationExtensions
    {
        /// <summary>
        /// Starts timing now; disposing the result writes "<template> completed in {Elapsed} ms"
        /// at Information, with args followed by the elapsed milliseconds.
        /// </summary>
        public static Operation TimeOperation(this ILogger logger, string messageTemplate, params object[] args)
        {
            return new Operation(logger, messageTemplate, args, true);
        }

        /// <summary>
        /// Starts timing now; Complete() writes the completion event, and disposing it without
        /// Complete() or Cancel() writes it as abandoned (Warning).
        /// </summary>
        public static Operation BeginOperation(this ILogger logger, string messageTemplate, params object[] args)
        {
            return new Operation(logger, messageTemplate, args, false);
        }
    }
}
