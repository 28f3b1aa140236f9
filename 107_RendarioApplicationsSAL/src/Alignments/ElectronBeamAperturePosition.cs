/*
 * Exposes a two-member float object-model item as the electron beam aperture position; all
 * behaviour comes from the pair base class.
 */
using System.Windows;
using System.Linq.Expressions;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Limits;
using System.Windows.Threading;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ElectronBeamAperturePosition :  ObjectModelControlItemFloatPair, IElectronBeamAperturePosition
    {
        /// <summary>
        /// Forwards the session, the object path and both member names unchanged to the pair base
        /// class.
        /// </summary>
        public ElectronBeamAperturePosition(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
