/*
 * Exposes heater on and off calls and a constructor taking session information and an object-model
 * name; none of them keeps any state.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.GasInjection
{
    class GisHeater
    {
        public GisHeater(SessionInformation sessionInfo, string objectModelName)
        {
        }

        public void SetHeaterOn()
        {

        }

        public void SetHeaterOff()
        {

        }
    }
}
