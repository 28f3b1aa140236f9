/*
 * Keeps fixed delay values in one place; every value is 0 except UpdatePolygonPattern, which is
 * 500 ms. The constants are internal, so only this assembly sees them, even though the class is
 * public.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    public static class SleepConstants
    {
        internal const int ReducedAreaSetArea   =     0;  // ms
        internal const int RemoveAllPatterns    =     0;  // ms
        internal const int DoStartPatterning    =     0;  // ms
        internal const int WaitForPatterningIdleTime = 0; // ms
        internal const int UpdatePattern        =     0;  // ms
        internal const int UpdatePolygonPattern =   500;  // ms
        internal const int LinkZPosToFreeWorkingDistance = 0;
        internal const int ManipulatorAfterInitialize = 0;
        internal const int ManipulatorAfterInsert     = 0;
        internal const int FibL2InitialSettlingTime   = 0;
    }
}
