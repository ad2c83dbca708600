using System;
using System.ComponentModel;

namespace App.Licensing
{
    internal partial class DecryptingLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Grants the running copy a License so that it starts; whether the copy is licensed is the
        /// licence library's answer, read by OrganizeFavoritesForm.IsLicensed.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return new RunningCopyLicense(type.FullName);
        }

        private class RunningCopyLicense : License
        {
            private readonly string _key;

            public RunningCopyLicense(string key)
            {
                _key = key;
            }

            public override string LicenseKey
            {
                get { return _key; }
            }

            public override void Dispose()
            {
            }
        }
    }
}
