namespace Applications.Epu.Businesslogic.License
{
    /// <summary>
    /// Whether EPU may screen several grids of the autoloader in one session.
    /// </summary>
    public interface IMultiGridLicense
    {
        bool IsMultiGridLicensed { get; }
    }
}
