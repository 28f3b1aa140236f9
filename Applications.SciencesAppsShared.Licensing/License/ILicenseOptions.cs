namespace Applications.SciencesAppsShared.Licensing.License
{
    /// <summary>
    /// The product that a licence is checked for, and whether a trial licence may stand in for a full one.
    /// </summary>
    public interface ILicenseOptions
    {
        string ProductId { get; }

        string ProductName { get; }

        bool SupportTrial { get; }

        string TrialProductKey { get; }

        string TrialCode { get; }
    }
}
