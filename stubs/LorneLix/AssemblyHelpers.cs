// Stand-in for the maker's LorneLix library (not available here): AssemblyHelpers, written from
// its caller NEMReviewClient Program.cs (Migrate).
using System;
using System.IO;

namespace LorneLix
{
    public static class AssemblyHelpers
    {
        /// <summary>
        /// The product's folder under the machine-wide application-data folder.
        /// </summary>
        public const string ProductFolderName = "NEM Review";

        /// <summary>
        /// The machine-wide data folder of the product: CommonApplicationData\NEM Review
        /// (C:\ProgramData\NEM Review on Windows, /usr/share/NEM Review under Mono). It is the
        /// folder NEMReviewClient.NRUtilities CommonProperties.ApplicationData resolves to when the configuration's
        /// ApplicationData is "[Application Data]/NEM Review". The folder is not created here.
        /// </summary>
        public static string GetCommonApplicationDataDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ProductFolderName);
        }
    }
}
