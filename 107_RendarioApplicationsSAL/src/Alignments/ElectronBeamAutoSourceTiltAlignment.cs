/*
 * Binds one named object-model action to the auto source tilt alignment interface and adds no
 * behaviour of its own.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;
using System.Windows.Threading;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ElectronBeamAutoSourceTiltAlignment : ObjectModelAction, IAutoSourceTiltAlignment
    {
        /// <summary>
        /// Passes the session and object name unchanged to the action base.
        /// </summary>
        public ElectronBeamAutoSourceTiltAlignment(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
