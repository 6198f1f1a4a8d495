/*
 * Lets the user pick days on the month calendar and move them into a list box, with no day listed
 * twice, then returns them as DateTime values. The list box holds formatted strings, so adding and
 * reading back both rely on the "dddd, dd - MMM - yyyy" pattern in the current culture.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.Controls.ComparisonProject
{
    public partial class DaySelector : UserControl
    {
        public DaySelector()
        {
            InitializeComponent();
        }

        private void DaySelector_Load(object sender, EventArgs e)
        {
            DateTime earliestDate;
            DateTime mostRecentDate;

            // If either bound can't be read, a fixed start date and today are used so the calendar
            // still gets a range.
            try
            {
                earliestDate = Program.HistoryStart;
                mostRecentDate = DatabaseController.MostRecentDate;
            }
            catch
            {
                earliestDate = new DateTime(1998, 1, 1);
                mostRecentDate = DateTime.Today;
            }

            this.mcCallendar.MinDate = earliestDate;
            this.mcCallendar.MaxDate = mostRecentDate;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The duplicate check compares strings, which works because each date formats to one
            // string, e.g. 5 March 2010 in an English culture becomes "Friday, 05 - Mar - 2010".
            string day = mcCallendar.SelectionStart.ToString("dddd, dd - MMM - yyyy");
            if (!lbSelectedDays.Items.Contains(day))
            {
                lbSelectedDays.Items.Add(day);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            lbSelectedDays.Items.Remove(lbSelectedDays.SelectedItem);
        }

        public List<DateTime> SelectedDays
        {
            get
            {
                var result = new List<DateTime>();
                foreach(String day in lbSelectedDays.Items)
                {
                    // Reverses the format used when adding, so both must stay identical.
                    result.Add(DateTime.ParseExact(day, "dddd, dd - MMM - yyyy", DateTimeFormatInfo.CurrentInfo));
                }
                return result;
            }
        }

        public void SelectDay(DateTime day)
        {
            lbSelectedDays.Items.Add( day.ToString("dddd, dd - MMM - yyyy"));
        }
    }
}
