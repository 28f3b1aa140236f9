namespace Applications.SciencesAppsShared.Licensing.License
{
    /// <summary>
    /// Licence options set by each application for its own product.
    /// </summary>
    public class LicenseOptions : ILicenseOptions
    {
        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public bool SupportTrial { get; set; }

        public string TrialProductKey { get; set; }

        public string TrialCode { get; set; }
    }
}
