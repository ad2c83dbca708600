using System.ComponentModel;

namespace App.Licensing
{
    internal partial class DecryptingLicenseProvider : LicenseProvider
    {
    }
}
