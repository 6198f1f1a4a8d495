/*
 * Builds twelve toggle buttons in month order, labelled with the current culture's short month
 * names, and reads or sets them by position. Year is only stored and shown on the label; the
 * buttons do not depend on it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NEM_Review_Client.Controls.ComparisonProject
{
    // One row of the month selector: a year and a toggle button for each of its months.
    public partial class MonthsInYear : UserControl
    {
        /// <summary>
        /// Index i holds month i + 1; SelectedMonths and SelectMonth both rely on this order.
        /// </summary>
        private readonly List<CheckButton> _monthButtons = new List<CheckButton>();

        public MonthsInYear()
        {
            InitializeComponent();
            // The culture is read once here, so the labels keep the names of the culture that was
            // current at construction.
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            for (int month = 1; month <= 12; month++)
            {
                // Each button starts unchecked.
                CheckButton button = new CheckButton(false);
                button.LookAndFeel.SetUltraFlatStyle();
                button.Margin = new Padding(1, 3, 1, 3);
                button.Size = new System.Drawing.Size(48, 23);
                button.Text = format.GetAbbreviatedMonthName(month);
                _monthButtons.Add(button);
                flpMonths.Controls.Add(button);
            }
        }

        public int Year { get; private set; }

        // Month numbers, 1 to 12, of the buttons that are down.
        public IEnumerable<int> SelectedMonths
        {
            get
            {
                // A new list is built on each read. For example, March and November down gives 3
                // and 11; no buttons down gives an empty list.
                List<int> months = new List<int>();
                for (int i = 0; i < _monthButtons.Count; i++)
                {
                    if (_monthButtons[i].Checked)
                    {
                        months.Add(i + 1);
                    }
                }
                return months;
            }
        }

        public void SetYear(int year)
        {
            Year = year;
            lblYear.Text = year.ToString();
        }

        public void SelectMonth(int month)
        {
            // Months outside 1 to 12, such as 0 or 13, are ignored. A month that is already
            // checked stays checked.
            if (month >= 1 && month <= _monthButtons.Count)
            {
                _monthButtons[month - 1].Checked = true;
            }
        }
    }
}
