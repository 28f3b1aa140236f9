using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL object encapsulating the XTCore ValveClose
    /// </summary>
    internal class ValveClose : ObjectModelAction, IValveClose
    {

        /// <summary>
        /// The hint
        /// </summary>
        private IHint hint;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValveClose"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public ValveClose(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The hint is a child node named "CloseHint" under this action, giving the caller
            // information tied to the close action.
            hint = SalLogger.Create<SAL.Infrastructure.Hint, IHint>(sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "CloseHint");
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
