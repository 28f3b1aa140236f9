// Stands in for the heater of a gas injection port in the xT server's object model (<port>.Heater): it starts in
// standby; made active, it brings its port to the set point (the port reports its heater at the set point and the
// set-point temperature), and put back to standby it lets the port cool to the temperature it had at the start.
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class GisHeaterObject : IGISHeaterStateControl
    {
        private readonly GisPortObject port;
        private readonly double setPoint;
        private readonly double ambient;

        public GisHeaterObject(GisPortObject port, double setPoint)
        {
            this.port = port;
            this.setPoint = setPoint;
            ambient = port.TemperatureItem.Value;
        }

        public enGISHeaterState Value { get; private set; } = enGISHeaterState.enGISHeaterState_Standby;

        public void SetTargetValue(enGISHeaterState State, enCallType CallType)
        {
            bool active = State == enGISHeaterState.enGISHeaterState_Active;
            port.TemperatureItem.Value = active ? setPoint : ambient;
            port.HeatState = active ? enGISHeaterState.HS_AtSetPoint : enGISHeaterState.HS_Off;
            Value = State;
        }
    }
}
