namespace Applications.Epu.Businesslogic.License
{
    /// <summary>
    /// The multi-grid licence that the shell chooses when it builds its container.
    /// </summary>
    public sealed class MultiGridLicense : IMultiGridLicense
    {
        /// <summary>
        /// The licence of an offline run: no licence is checked, and none is granted.
        /// </summary>
        public static readonly IMultiGridLicense Offline = new MultiGridLicense(false);

        /// <summary>
        /// The machine's licence. The licensing library that grants it is in no part and can't be had here, so,
        /// like a licence server that can't be reached, it grants nothing.
        /// </summary>
        public static readonly IMultiGridLicense Actual = new MultiGridLicense(false);

        private MultiGridLicense(bool isMultiGridLicensed)
        {
            IsMultiGridLicensed = isMultiGridLicensed;
        }

        public bool IsMultiGridLicensed { get; }
    }
}
