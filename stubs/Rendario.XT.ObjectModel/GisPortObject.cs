// Stands in for a gas injection port of the xT server's object model: the gas it holds, where it sits, its valve
// (open while the valve item is true), its heater state and temperature; its needle and heater are objects under it.
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class GisPortObject : ObjectModelNode, IGISPort
    {
        public GisPortObject(string name, string gasType) : base(name)
        {
            GasType = gasType;
            Location = name;
        }

        public string GasType { get; private set; }

        public string Location { get; set; }

        public enGISHeaterState HeatState { get; set; } = enGISHeaterState.HS_Off;

        public ControlItemBooleanObject ValveItem { get; } = new ControlItemBooleanObject(false);

        ControlItemBoolean IGISPort.Valve => ValveItem;

        public enGISValveState ValveState => ValveItem.Value ? enGISValveState.VS_Open : enGISValveState.VS_Closed;

        public int LifeTime { get; set; }

        public int ExpectedLifeTimeLeft { get; set; }

        public ControlItemFloatObject TemperatureItem { get; } = new ControlItemFloatObject(20, -50, 200);

        object IGISPort.Temperature => TemperatureItem;

        public void New(ref string Gas)
        {
            GasType = Gas;
        }
    }
}
