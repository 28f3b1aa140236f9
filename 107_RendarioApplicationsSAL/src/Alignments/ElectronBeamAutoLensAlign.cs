/*
 * Wraps one object-model action behind the lens alignment interface; the object name given to the
 * constructor selects the action, and the action base class does all the work.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;
using System.Windows.Threading;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    ///  Class represents automatic lens alignment procedure.
    /// </summary>
    internal class ElectronBeamAutoLensAlign : ObjectModelAction, IElectronBeamAutoLensAlign
    {
        /// <summary>
        /// Passes both arguments straight to the action base.
        /// </summary>
        public ElectronBeamAutoLensAlign(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
