using Rendario.AccountManagerService.Interface;

namespace Rendario.XT.AccountManagerClientLibraryNet
{
    /// <summary>
    /// Used operating modes.
    /// </summary>
    public enum OperatingMode
    {
        /// <summary>
        /// Values are cast to and from the service's enum, so the numbers 0 and 1 must stay in step
        /// with it.
        /// </summary>
        Productive = 0,               //!< Productive mode.
        Service                 //!< Service mode.
    };
}
