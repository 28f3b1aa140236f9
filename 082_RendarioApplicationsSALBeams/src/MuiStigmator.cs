/*
 * Exposes a pair of Voltage control items, named by firstName and secondName under objectName, as
 * IMuiStigmator, adding nothing to the inherited pair behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class MuiStigmator : ObjectModelControlItemFloatPair<Voltage>, IMuiStigmator
    {
        public MuiStigmator(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        {
           
        }
    }
}
