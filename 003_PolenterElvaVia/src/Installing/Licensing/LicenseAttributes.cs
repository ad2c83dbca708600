namespace Polenter.ElvaVia.Installing.Licensing
{
    /// <summary>
    /// Keys of the attributes that a license carries.
    /// </summary>
    public static class LicenseAttributes
    {
        public const string Customer = "Customer";
        public const string LicenseId = "LicenseId";
    }
}
