namespace Applications.Epu.Businesslogic.License
{
    /// <summary>
    /// Multi-grid screening is available only where the registered licence grants it.
    /// </summary>
    public class CheckMultiGridAvailability : ICheckMultiGridAvailability
    {
        private readonly IMultiGridLicense _license;

        public CheckMultiGridAvailability(IMultiGridLicense license)
        {
            _license = license;
        }

        public bool IsMultiGridAvailable => _license.IsMultiGridLicensed;
    }
}
