// Stand-in for the maker's LorneLix.Licence library (not available here): the licence data,
// written from its callers NEMReviewClient.NRDatabase LorneLix/Licence/GRLicence.cs and NEMReviewClient (Program.Licence, NEM_Review).
using System;

namespace LorneLix.Licence
{
    public interface ILicence
    {
        /// <summary>
        /// The licensed product, e.g. "NEM-Review Platinum"; the program reads its tier word
        /// (Gold, Silver, Bronze, Platinum) and "Trial" from it.
        /// </summary>
        string Product { get; }

        /// <summary>
        /// The licence holder; sent with every web-database query.
        /// </summary>
        string RegisteredTo { get; }

        /// <summary>
        /// The licence number; sent with every web-database query.
        /// </summary>
        long LicenceId { get; }

        DateTime ExpiryDate { get; }

        string LicenceName { get; }

        string ProgramName { get; }

        string ProgramVersion { get; }
    }
}
