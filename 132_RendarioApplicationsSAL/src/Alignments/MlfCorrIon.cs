/*
 * Exposes a two-component float control item, with components firstName and secondName under
 * objectName, as IMlfCorrIon, adding no behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Windows;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IMlfCorrIon" />
    /// <seealso cref="ObjectModelControlItemFloatPair" />
    class MlfCorrIon : ObjectModelControlItemFloatPair, IMlfCorrIon
    {
        public MlfCorrIon(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :
           base(sessionInfo, objectName, firstName, secondName)
        { }
    }
}
