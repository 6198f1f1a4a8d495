/*
 * Shows one MonthsInYear group per calendar year in a top-down flow panel, from the history start
 * year through the year of the most recent data. Each group is also kept in miys so month choices
 * can be read back or set by year. RequiredHeight grows with the year count and is only meaningful
 * after Load has built the groups.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NEM_Review_Client.Utility;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.Controls.ComparisonProject
{
    public partial class MonthSelector : UserControl
    {
        /// <summary>
        /// Base height before any year rows; Load adds 40 per year.
        /// </summary>
        private int requiredHeight = 10;
        private List<MonthsInYear> miys = new List<MonthsInYear>();

        public MonthSelector()
        {
            InitializeComponent();
            ControlDrawingFunctions.SetStyleToBuffered(SetStyle);
        }

        private void MonthSelector_Load(object sender, EventArgs e)
        {
            DateTime earliestDate;
            DateTime mostRecentDate;

            try
            {
                earliestDate = Program.HistoryStart;
                mostRecentDate = DatabaseController.MostRecentDate;
            }
            catch
            {
                earliestDate = new DateTime(1998, 12, 13);
                mostRecentDate = DateTime.Today;
            }

            // Add UI for each year from earliestDate to mostRecentDate
            var date = new DateTime(earliestDate.Year, 1, 1);
            // Starting on 1 January and comparing only years gives partial first and last years a
            // group too; with data from 2008 to 2010, three groups are added and requiredHeight
            // becomes 130.
            while(date.Year <= mostRecentDate.Year)
            {
                flpMonthsInYears.Controls.Add(createMonthsGroup(date.Year));
                date = date.AddYears(1);
                this.requiredHeight += 40;
            }
        }

        private MonthsInYear createMonthsGroup(int year)
        {
            var result = new MonthsInYear();
            result.SetYear(year);
            miys.Add(result);
            return result;
        }

        public List<DateTime> SelectedMonths
        {
            get
            {
                var result = new List<DateTime>();
                foreach(var miy in miys)
                {
                    foreach(int month in miy.SelectedMonths)
                    {
                        // Each selected month becomes the first day of that month, listed in the
                        // order the years were added.
                        result.Add(new DateTime(miy.Year, month, 1));
                    }
                }

                return result;
            }
        }

        public int RequiredHeight
        {
            get
            {
                return this.requiredHeight;
            }
        }

        /// <summary>
        /// Does nothing if no group has that year, including before Load has run.
        /// </summary>
        public void SelectMonth(int year, int month)
        {
            foreach(var miy in this.miys)
            {
                if (miy.Year == year)
                {
                    miy.SelectMonth(month);
                    return; // no more than one MonthsInYear with the same year
                }
            }
        }
    }
}
