/*
 * Gives the total source shift a two-float object-model item on the plain pair base class, not the
 * memory-table variant that the source shift item uses.
 */
using System.Windows;
using System.Linq.Expressions;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;
using Rendario.Applications.SAL.Limits;
using System.Windows.Threading;

namespace Rendario.Applications.SAL.Alignments
{
	internal class ElectronBeamSourceShiftTotal : ObjectModelControlItemFloatPair, IElectronBeamSourceShiftTotal
	{
        /// <summary>
        /// Forwards the session, the object path and both member names to the base.
        /// </summary>
        public ElectronBeamSourceShiftTotal(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
