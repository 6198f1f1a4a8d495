/*
 * Creates series from a set of builders in parallel on a background task and returns them in the
 * order the builders are enumerated. Each series goes to seriesCreated as soon as it is made, on
 * whichever worker thread made it, so the callback must handle concurrent calls. Cancellation
 * passes through unchanged, and any other failure is wrapped in SeriesCreationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using NEM_Review_Client.Workbook.Exceptions;

namespace NEM_Review_Client.Workbook.Helpers
{
    public static class SeriesBuildersCoordinator
    {
        private const string EXCEPTIONTEXT = "An error occured whilst creating series";
        public static async Task<List<Series>> MakeSeries(ICollection<SeriesBuilder> seriesBuilders, Action<Series> seriesCreated)
        {
            var cts = new CancellationTokenSource();

            var options = new ParallelOptions { CancellationToken = cts.Token, MaxDegreeOfParallelism = Environment.ProcessorCount };

            // Each slot matches the builder's position in enumeration, which keeps the output
            // order fixed; a slot whose iteration exits early stays null.
            var results = new Series[seriesBuilders.Count];

            try
            {
                var finalResults = await Task.Run(() =>
                              {
                                  Parallel.ForEach(seriesBuilders, options, (sb, state, index) =>
                                      {
                                          var series = sb.CreateSeries();
                                          // True once the loop is ending, for example after
                                          // another iteration has thrown, so no callback runs for
                                          // a loop that is stopping.
                                          if (state.ShouldExitCurrentIteration)
                                              return;

                                          seriesCreated(series);

                                          // do again here, just in case the previous check passed but some other thread has set this stop flag.
                                          if (state.ShouldExitCurrentIteration)
                                              return;

                                          results[index] = series;
                                      });
                                  return results.ToList();
                              }
                );
                return finalResults;
            }
            catch (OperationCanceledException e)
            {
                throw;
            }
            catch (Exception e)
            {
                // Parallel.ForEach reports iteration failures as an AggregateException, which
                // becomes the inner exception here.
                throw new SeriesCreationException(EXCEPTIONTEXT, e);
            }
            finally
            {
                cts.Dispose();
            }
        }
    }
}
