/*
 * Lists vacuum system states, with Ready as the zero default.
 */
namespace Rendario.SharedObjects
{
    public enum VacuumMode
    {
        Ready,
        Conditioning,
        ColumnValvesClosed,
        ProjectionChamberVented,
        Pumping,
        Error,
        Stopping,
        Venting,
        Off,
    }
}
