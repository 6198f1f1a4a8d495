/*
 * Fills the About dialog's labels from the program licence, the model and its trial flag, and the
 * static GRLicence values, and formats the expiry as day number, full month name and four-digit
 * year.
 */
using System.Windows.Forms;
using LorneLix.Licence;

namespace NEM_Review_Client.Forms
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();

            var licence = Program.Licence;
            lblProgram.Text = $"{licence.ProgramName} {licence.ProgramVersion}";
            lblModel.Text = $"{Program.Model}{(Program.IsTrial ? " Trial" : "")} Model";
            lblRegisteredTo.Text = "Registered to: " + GRLicence.RegisteredTo;
            lblLicence.Text = $"Licence: {GRLicence.LicenceName} (ID {GRLicence.Id})";
            lblExpires.Text = $"Expires: {GRLicence.ExpiryDate:d MMMM yyyy}";
        }
    }
}
