// Stands in for the needle of a gas injection port in the xT server's object model: it moves to the state it is
// given (inserted or retracted), unless it is not controllable (a server error).
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class GisNeedleObject : IGISNeedleStateControl
    {
        private const int NotControllable = unchecked((int)0x8000FFFF);

        public enGISNeedleState Value { get; private set; } = enGISNeedleState.enGISNeedleState_Retracted;

        public bool IsControllable { get; set; } = true;

        public void SetTargetValue(enGISNeedleState State, enCallType CallType)
        {
            if (!IsControllable)
            {
                throw new COMException("The needle is not controllable now", NotControllable);
            }

            Value = State;
        }
    }
}
