/*
 * Reads the customer and license id attributes from f.LicenseManager2.CurrentLicense. Each returns
 * an empty string when that license is not in the Licensed state or lacks the attribute.
 */
namespace Polenter.ElvaVia
{
    /// <summary>
    /// Provides information about license
    /// </summary>
    public class LicenseInfoProvider
    {
        public string GetCustomer()
        {
            // The state is tested first, so attributes of a license that is not Licensed are never
            // read. A present value is returned through ToString.
            if (f.LicenseManager2.CurrentLicense.State == f.LicenseStatus.Licensed)
            {
                if (f.LicenseManager2.CurrentLicense.Attributes.ContainsKey(Polenter.ElvaVia.Installing.Licensing.LicenseAttributes.Customer))
                {
                    return f.LicenseManager2.CurrentLicense.Attributes[Polenter.ElvaVia.Installing.Licensing.LicenseAttributes.Customer].ToString();
                }
            }
            return string.Empty;
        }

        public string GetLicenseId()
        {
            // Same two checks as GetCustomer, using the LicenseId key.
            if (f.LicenseManager2.CurrentLicense.State == f.LicenseStatus.Licensed)
            {
                if (f.LicenseManager2.CurrentLicense.Attributes.ContainsKey(Polenter.ElvaVia.Installing.Licensing.LicenseAttributes.LicenseId))
                {
                    return f.LicenseManager2.CurrentLicense.Attributes[Polenter.ElvaVia.Installing.Licensing.LicenseAttributes.LicenseId].ToString();
                }
            }
            return string.Empty;
        }
    }
}
