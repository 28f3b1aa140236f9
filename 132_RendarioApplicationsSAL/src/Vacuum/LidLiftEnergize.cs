using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL object encapsulating the XTCore LidLiftEnergize
    /// </summary>
    internal class LidLiftEnergize : ObjectModelAction, ILidLiftEnergize
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LidLiftEnergize"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public LidLiftEnergize(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }
    }
}
