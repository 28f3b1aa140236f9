/*
 * Exposes a two-component float control item, with components firstName and secondName under
 * objectName, as IIonBeamApertureOffsetPosition; all behaviour comes from
 * ObjectModelControlItemFloatPair.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IIonBeamApertureOffsetPosition" />
    /// <seealso cref="ObjectModelControlItemFloatPair" />
    class IonBeamApertureOffsetPosition : ObjectModelControlItemFloatPair, IIonBeamApertureOffsetPosition
    {
        public IonBeamApertureOffsetPosition(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
           base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
