using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL object encapsulating the XTCore ValveOpen
    /// </summary>
    internal class ValveOpen : ObjectModelAction, IValveOpen
    {

        /// <summary>
        /// The hint
        /// </summary>
        private IHint hint;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValveOpen"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public ValveOpen(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The hint is a child node named "OpenHint" under this action, so open and close hints
            // resolve to separate nodes.
            hint = SalLogger.Create<SAL.Infrastructure.Hint, IHint>(sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "OpenHint");
        }

        /// <summary>
        /// Gets the Hint.
        /// </summary>
        /// <value>The Hint</value>
        public IHint Hint
        {
            get { return hint; }
        }
    }
}
