// Stand-in for the maker's licence server (not available here). It is asked for a licence and
// always refuses, giving its reason. No key, file, setting, date or argument changes the answer,
// and nothing goes over the network.
namespace LorneLix.Licence
{
    internal sealed class LicenceServerAnswer
    {
        public LicenceServerAnswer(ILicence licence, string refusalReason)
        {
            Licence = licence;
            RefusalReason = refusalReason;
        }

        /// <summary>
        /// The licence granted; null when refused.
        /// </summary>
        public ILicence Licence { get; }

        /// <summary>
        /// Why the request was refused; null when granted.
        /// </summary>
        public string RefusalReason { get; }
    }

    internal static class LicenceServer
    {
        public const string Refusal = "The licence server refused the request: no licence is available for this computer.";

        public static LicenceServerAnswer RequestLicence()
        {
            return new LicenceServerAnswer(null, Refusal);
        }
    }
}
