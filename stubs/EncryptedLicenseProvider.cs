// Stand-in for the outside licensing library's EncryptedLicenseProvider (not available here).
// Placeholder declared for the build; the licensing issue fills it.
using System;
using System.ComponentModel;

namespace Draterio.Windows.Forms.v1.Common
{
    internal class EncryptedLicenseProvider : LicenseProvider
    {
        public static void SetParameters(string licenseParameters) { throw new NotImplementedException(); }
        public EncryptedLicense ValidateLicenseKey(string key) { throw new NotImplementedException(); }
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) { throw new NotImplementedException(); }
        protected virtual string GetLicenseFilePath(LicenseContext context, Type type) { throw new NotImplementedException(); }
        protected string GetLicenseDirectory(LicenseContext context, Type type) { throw new NotImplementedException(); }
    }
}
