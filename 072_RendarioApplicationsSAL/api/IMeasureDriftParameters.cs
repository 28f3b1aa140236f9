// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public interface IMeasureDriftParameters
    {
        double TimeOffset { get; }
        double x { get; }
        double y { get; }
        int subpatternIndex { get; }
        int repeatCycle { get; }
    }
}
