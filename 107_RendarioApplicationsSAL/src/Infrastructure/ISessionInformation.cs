namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>Information attached to a SAL instance.</summary>
    /// <remarks>
    /// Currently only connection parameters are envisioned, but the interface is defined such that
    /// potentially a wider set of attached information can be included, such as user preferences.
    /// </remarks>
    public interface ISessionInformation
    {
        /// <summary>
        /// Read-only connection data for one session. It is passed to every object model object
        /// built from it.
        /// </summary>
        string ServerAddress { get; }

        string UserName { get; }

        /// <summary>
        /// Only an encrypted form of the password is exposed.
        /// </summary>
        string EncryptedPassword { get; }
    }
}
