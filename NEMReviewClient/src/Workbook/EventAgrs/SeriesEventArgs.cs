/*
 * Event arguments carrying one series, set at construction and read-only afterwards.
 */
using System;

namespace NEM_Review_Client.Workbook.EventAgrs
{
    public class SeriesEventArgs : EventArgs
    {
        public Series Series { get; private set; }

        public SeriesEventArgs(Series series)
        {
            Series = series;
        }
    }
}
