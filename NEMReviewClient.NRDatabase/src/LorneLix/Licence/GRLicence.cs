/*
 * Exposes fields of a licence, obtained through a caller-supplied accessor, as static properties.
 * SetLicence must run before any property is read, or the accessor call throws.
 */
using System;

namespace LorneLix.Licence
{
    public static class GRLicence
    {
        private static Func<ILicence> _licenceAccessor;
        private static ILicence _lastValidLicence;

        internal static ILicence Licence
        {
            get
            {
                // Each read calls the accessor. A null result falls back to the last non-null
                // licence, which is still null if none has been seen yet.
                ILicence licence = _licenceAccessor();
                if (licence != null)
                    _lastValidLicence = licence;
                return _lastValidLicence;
            }
        }

        public static void SetLicence(Func<ILicence> licenceAccessor)
        {
            _licenceAccessor = licenceAccessor;
        }
 
        public static string Product => Licence.Product;

        public static string RegisteredTo => Licence.RegisteredTo;

        public static long Id => Licence.LicenceId;

        public static DateTime ExpiryDate => Licence.ExpiryDate;
        
        public static string LicenceName => Licence.LicenceName;

        public static string ProgramVersion => Licence.ProgramVersion;

    }
}
