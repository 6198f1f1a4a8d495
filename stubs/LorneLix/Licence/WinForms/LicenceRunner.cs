// Stand-in for the maker's LorneLix.Licence.WinForms library (not available here): the licence
// runner, written from its caller NEMReviewClient Program.cs. It asks the licence-server stand-in, which
// always refuses; so it never holds a licence.
using System;
using System.Windows.Forms;
using Serilog;

namespace LorneLix.Licence.WinForms
{
    public class LicenceRunner : IDisposable
    {
        private readonly ILogger _logger = Log.ForContext<LicenceRunner>();

        /// <summary>
        /// Asks the licence server for the licence at once. Afterwards Licence holds the licence
        /// granted (null when refused) and RefusalReason says why it was refused (null when granted).
        /// </summary>
        /// <param name="loadingForm">The form shown while the licence is obtained.</param>
        /// <param name="silent">Program passes true; what it selects cannot be seen from the caller.
        /// The stand-in keeps it in Silent and shows no dialogs either way.</param>
        public LicenceRunner(Form loadingForm, bool silent)
        {
            LoadingForm = loadingForm;
            Silent = silent;

            var answer = LicenceServer.RequestLicence();
            Licence = answer.Licence;
            RefusalReason = answer.RefusalReason;

            if (Licence == null)
            {
                _logger.Warning("Licence refused: {Reason}", RefusalReason);
            }
        }

        public Form LoadingForm { get; }

        public bool Silent { get; }

        /// <summary>
        /// The form that owns the runner's windows once the program runs (the main form).
        /// </summary>
        public Form Owner { get; set; }

        /// <summary>
        /// The licence held; null when the licence server refused.
        /// </summary>
        public ILicence Licence { get; private set; }

        /// <summary>
        /// The licence server's reason for refusing; null when a licence is held.
        /// </summary>
        public string RefusalReason { get; private set; }

        public bool IsLicensed => Licence != null;

        public void Dispose()
        {
            Owner = null;
        }
    }
}
