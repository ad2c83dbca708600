// Stand-in for the outside licence library (f.LicenseManager2, f.LicenseStatus). There is no key for
// it: it never reports Licensed and refuses every licence file it is given, so the program runs as an
// unlicensed copy. Only the members that ElvaVia.exe calls are here.
using System.Collections.Generic;

namespace f
{
    public enum LicenseStatus
    {
        Unlicensed,
        Licensed
    }

    public class License
    {
        private readonly Dictionary<string, object> _attributes = new Dictionary<string, object>();

        public LicenseStatus State
        {
            get { return LicenseStatus.Unlicensed; }
        }

        public IDictionary<string, object> Attributes
        {
            get { return _attributes; }
        }
    }

    public class LicenseManager2
    {
        private static readonly LicenseManager2 _instance = new LicenseManager2();
        private static readonly License _currentLicense = new License();

        public static License CurrentLicense
        {
            get { return _currentLicense; }
        }

        public static LicenseManager2 GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Refuses the file: no licence file is accepted, so the current licence stays as it is.
        /// </summary>
        public static bool LoadFile(string filename)
        {
            return false;
        }

        /// <summary>
        /// Refuses the file, as LoadFile does.
        /// </summary>
        public static bool AddNewLicense(string filename)
        {
            return false;
        }

        public LicenseStatus Check()
        {
            return CurrentLicense.State;
        }
    }
}
