using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// DMP-COS UI Login model.
    ///
    /// Unlike <see cref="IDMPLoginModel"/> which is a generic login to the DMP,
    /// this interface is specific for DMP-COS which implements the keep login
    /// alive mechanism.
    /// </summary>
    public interface IDMPCosLoginModel : IDMPLoginModel
    {
        /// <summary>
        /// Login to the DMP.
        /// </summary>
        /// <param name="userName">The login user name.</param>
        /// <param name="password">The login password.</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        Task<bool> LoginAsync(string userName, string password);

        /// <summary>
        /// Periodically call this function in order to keep the login with the DMP, this SHOULD NOT be used as a way
        /// to check whether the user is logged in (<seealso cref="IDMPLoginModel.LoggedIn"/>)
        /// </summary>
        /// <remarks>
        /// We can consider calling this method also upon a successful processing request response from the DMP.
        /// </remarks>
        /// <returns>The asynchronous task to wait for the keep alive to occur.</returns>
        Task KeepLoginAliveAsync();

        /// <summary>
        /// Logs out of the DMP.
        /// </summary>
        Task LogoutAsync();
    }
}
