// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum ScanMode
    {
        BiDirectional,
        BiDirectionalFast,
        BiDirectionalFastReduced,
        BiDirectionalReduced,
        ColorSlowMode,
        FullFrame,
        RealTimeMonitor,
        ReducedArea,
        SlowMode,
        SquareScanMode,
        TVMode,
        UniDirectional,
        UniDirectionalReduced,
        UserDefinedRealTime,
        LineScan,
        PartialArea,
        RealTime,
        Spot,
        ScmDiscreteNoFlyback,
        ScmDiscreteWithFlyback,
        ScmSlow,
        ScmFast,
        ScmBeamleader,
        ScmNotFlyback,
        ScmHighQuality
    }
}
