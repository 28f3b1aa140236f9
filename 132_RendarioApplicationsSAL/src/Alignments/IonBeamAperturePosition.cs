/*
 * Exposes a two-component float control item, with components firstName and secondName under
 * objectName, as IIonBeamAperturePosition; all behaviour comes from
 * ObjectModelControlItemFloatPair.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IIonBeamAperturePosition" />
    /// <seealso cref="ObjectModelControlItemFloatPair" />
    class IonBeamAperturePosition : ObjectModelControlItemFloatPair, IIonBeamAperturePosition
    {
        public IonBeamAperturePosition(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
           base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
