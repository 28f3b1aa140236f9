/*
 * Exposes a two-component float control item, whose components firstName and secondName sit under
 * objectName, as IElectronBeamAperturePosition without extra behaviour.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
    class ElectronBeamAperturePosition : ObjectModelControlItemFloatPair, IElectronBeamAperturePosition
    {
        public ElectronBeamAperturePosition(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
            base(sessionInfo, objectName, firstName, secondName)
        {
        }
    }
}
