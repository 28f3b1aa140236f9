using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL object encapsulating the XTCore LidLiftRelease (LidLiftRelease)
    /// </summary>
    internal class LidLiftRelease : ObjectModelAction, ILidLiftRelease
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LidLiftRelease"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public LidLiftRelease(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }
    }
}
