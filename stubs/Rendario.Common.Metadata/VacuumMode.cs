// Stand-in for VacuumMode of the outside Rendario.Common.Metadata library: the chamber's vacuum mode at acquisition.
namespace Rendario.Common.Metadata
{
    public enum VacuumMode
    {
        HighVacuum,
        LowVacuum,
        Esem
    }
}
