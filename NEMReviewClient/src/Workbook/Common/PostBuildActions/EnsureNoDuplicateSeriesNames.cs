/*
 * Adds a suffix to series whose name matches an earlier series in the same graph; the suffix is
 * the number of same-named series that come before it. All counts are taken before any name
 * changes, so a rename cannot change the counts of later series. Example: three series named A
 * become A, A (1) and A (2).
 */
using System;
using System.Collections.Generic;

namespace NEM_Review_Client.Workbook.Common.PostBuildActions
{
    public class EnsureNoDuplicateSeriesNames : IPostGraphCreationAction
    {
        #region IPostGraphCreationAction Members

        public void DoAction(Graph graph)
        {
            Dictionary<Series, Int32> lookup =
                new Dictionary<Series, int>();
            
            foreach(Series s in graph.SeriesCollection)
            {
                lookup.Add(s, this.NumberOfEqualSeriesBeforeMe(graph.SeriesCollection, s));
            }

            foreach (Series s in graph.SeriesCollection)
            {
                if (lookup[s] > 0)
                {
                    s.Name = s.Name + " (" + lookup[s] + ")";
                }
            }

        }

        protected Int32 NumberOfEqualSeriesBeforeMe(SeriesCollection collection, Series series)
        {
            Int32 found = 0;
            for (Int32 i = 0; i < collection.Count; i++)
            {
                // The loop stops at the first entry equal to this series, so only entries before
                // it are counted.
                if (collection[i] == series)
                {
                    break;
                }

                if (collection[i].Name == series.Name)
                {
                    found++;
                }
            }
            return found;
        }


        #endregion
    }
}
