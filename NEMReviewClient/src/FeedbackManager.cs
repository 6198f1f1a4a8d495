/*
 * Builds messages to the support mailbox in two forms. One is a mail-client dialog with a
 * plain-text body and the current log file attached. The other is a mailto URL whose line breaks
 * are percent-encoded and whose total length is capped. Every body ends with the block from
 * GetProgramInformation, which gathers licence, environment, database and open-project details.
 * ReportErrorViaMailTo hands the error URL to the shell and falls back to a message box when that
 * fails.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.Utility;
using NEM_Review_Client.Workbook;
using LorneLix.Licence;
using System.Text;
using LorneLix.Desktop;
using Serilog;

namespace NEM_Review_Client
{
    /// <summary>
    ///Handles the feedback loop
    /// </summary>
    static class FeedbackManager
    {
        /// <summary>
        /// Percent-encoded line feed, used because mailto bodies are URLs and cannot hold raw
        /// newlines.
        /// </summary>
        private const string EMAILRETURN = "%0A";
        /// <summary>
        /// Anything past 1000 characters is cut off, so a long body loses the end of its program
        /// information block.
        /// </summary>
        private const int MAXURLLENGTH = 1000;

        /// <summary>
        /// Each access builds a new logger tagged with this class.
        /// </summary>
        private static ILogger Logger
        {
            get { return Log.ForContext(typeof(FeedbackManager)); }
        }

        /// <summary>
        /// Opens the user's mail client on a prepared report. The body uses real newlines, since it
        /// is not a URL.
        /// </summary>
        public static void GenerateErrorReportEmail(Exception ex)
        {
            var log = Logger;
            log.Information("Generating an Error Report Email.");
            var subject = $"NEM-Review {GRLicence.ProgramVersion} Bug Report";
            var messageBody = new StringBuilder();
            messageBody.AppendLine("Hi, I have experienced an error with my version of NEM-Review.");
            messageBody.AppendLine();
            messageBody.AppendLine("Before I got the error, I was doing this: [RECENT ACTIONS HERE]");
            messageBody.AppendLine("My contact number is: [CONTACT NUMBER HERE]");
            messageBody.AppendLine();
            messageBody.AppendLine(GetProgramInformation(false));

            MapiMailMessage message = new MapiMailMessage(subject, messageBody.ToString());

            message.Recipients.Add("support@vendor.example");

            var logLocation = LorneLix.Desktop.Logging.CurrentLogFile;
            // The log is attached only when a path is known and the file exists, so a missing log
            // never stops the report.
            if (!string.IsNullOrWhiteSpace(logLocation) && File.Exists(logLocation))
            {
                message.Files.Add(logLocation);
            }

            // Show dialog using the users set default mail Client.
            log.Information("Attempting to show an email message dialog to the user synchronously (through their email Client).");
            var emailResult = message.Synchronous_ShowDialog();
            // Only these two result texts count as a normal outcome, so a user cancel is not an
            // error. Any other result is thrown with its text in the message.
            if (emailResult != "Success." && emailResult != "User Aborted.")
            {
                throw new Exception($"Mail message failed. Reason: [{emailResult}].");
            }
        }

        /// <summary>
        /// CTD picks the crash subject over the general bug subject. The exception's message is
        /// appended only when an exception is given.
        /// </summary>
        public static string GenerateSupportEmailCommand(Exception ex, bool CTD)
        {
            ILogger log = Logger;
            log.Information("Generating a support email");
            string s = "";
            string sub = "";
            if (CTD)
            {
                sub = "NEM-Review Crash to Desktop";
            }
            else
            {
                sub = "NEM-Review Bug";
            }

            // The body is assigned only after the whole expression succeeds. If gathering program
            // information throws, the empty catch leaves the body empty and a bare mailto with
            // only a subject is still returned.
            try
            {
                s = "Hi, I have experienced an error with my version of NEM-Review." + EMAILRETURN + EMAILRETURN
                +
                "This is what went wrong: " + EMAILRETURN + EMAILRETURN
                +
                "Before I got the error, I was doing this: " + EMAILRETURN + EMAILRETURN +
                "This has occured this many times: " + EMAILRETURN + EMAILRETURN + "My name and day time phone number is: "
                + EMAILRETURN + EMAILRETURN
                + GetProgramInformation(true);

                if (ex != null)
                {
                    s = s + EMAILRETURN + EMAILRETURN +
                    "----------------------------------------------------" + EMAILRETURN + EMAILRETURN
                    +
                    ex.Message;
                }
            }
            catch
            {
            }
            s = "mailto:support@vendor.example?subject=" + sub + "&body=" + s;

            if (s.Length > MAXURLLENGTH)
            {
                s = s.Substring(0, MAXURLLENGTH);
            }

            return s;

        }

        /// <summary>
        /// Same shape as the support URL, with a fixed subject and no error section.
        /// </summary>
        public static string GenerateSuggestionEmailCommand()
        {
            ILogger log = Logger;
            log.Information("Generating a suggestion email");
            string s = "";
            try
            {
                s = "Hi, I would like to suggest an improvement to NEM-Review" + EMAILRETURN + EMAILRETURN +
                    "I think you could improve NEM-Review by: " + EMAILRETURN + EMAILRETURN +
                    "My name and day time phone number is: " + EMAILRETURN + EMAILRETURN + GetProgramInformation(true);
            }
            catch
            {
            }
            s = "mailto:support@vendor.example?subject=NEM Review Feedback&body=" + s;

            if (s.Length > MAXURLLENGTH)
            {
                s = s.Substring(0, MAXURLLENGTH);
            }

            return s;

        }

        private static string GetProgramInformation(bool useURLReturn)
        {
            // URL callers get "%0A" line breaks, and the mail dialog gets Environment.NewLine.
            string returnChar = useURLReturn ? EMAILRETURN : Environment.NewLine;
            StringBuilder RetString = new StringBuilder();

            RetString.Append("----------------------------------------------------" + returnChar + returnChar);

            // Uses the local time in the current culture's default format.
            RetString.Append("TIME: " + DateTime.Now.ToString() + returnChar);
            RetString.Append("USERNAME: " + GRLicence.RegisteredTo + returnChar);
            // Program.Model throws when the product matches no model. The mailto builders swallow
            // that, but GenerateErrorReportEmail lets it escape.
            RetString.Append("MODEL: " + Program.Model.ToString() + returnChar);
            RetString.Append("TRIAL: " + Program.IsTrial.ToString() + returnChar);
            RetString.Append("LICENCE NAME: " + GRLicence.LicenceName + returnChar);
            RetString.Append("LICENCE ID: " + GRLicence.Id + returnChar);

            RetString.Append("PROG VERSION: " + GRLicence.ProgramVersion + returnChar);
            RetString.Append("PROG LOCATION: " + Environment.CurrentDirectory + returnChar);

            RetString.Append("OPERATING SYSTEM: " + Environment.OSVersion.ToString() + returnChar);
            RetString.Append("SYSTEM USER: " + Environment.UserName + returnChar);

            RetString.Append("DATABSE IN USE: " + DatabaseController.GetDatabaseInUse().ToString() + returnChar);
            RetString.Append("DATABSE PATH: " + DatabaseController.DatabasePath + returnChar);
            RetString.Append("DATABSE MRD:" + DatabaseController.MostRecentDate + returnChar);

            // Left blank when no project is open, since CurrentProject is read only when a project
            // is active.
            RetString.Append("WORKING FILE: " + (Project.ProjectActive ? Project.CurrentProject.FilePath : "") + returnChar);

            RetString.Append("LOG LOCATION: " + LorneLix.Desktop.Logging.GetLogsDirectory() + returnChar);

            RetString.Append("----------------------------------------------------" + returnChar + returnChar);

            return RetString.ToString();
        }

        /// <summary>
        /// wasFatal selects the crash subject. Any failure to start the mail handler is logged and
        /// reported to the user instead of being thrown.
        /// </summary>
        public static void ReportErrorViaMailTo(Exception error, bool wasFatal)
        {
            try
            {
                Process.Start(GenerateSupportEmailCommand(error, wasFatal));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error");
                MessageBox.Show(
                    "NEM-Review was unable to send an email. Please see log file for more information.");
            }
        }
    }
}
