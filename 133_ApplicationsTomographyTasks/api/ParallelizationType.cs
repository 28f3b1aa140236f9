// Added: written from its callers in this assembly.
using System;

namespace Applications.Tomography.Tasks.TaskScheduling
{
    [Flags]
    public enum ParallelizationType
    {
        None=0,
        ScheduleThread=1,
        WithImageFile=2,
        ChangeImageFile=4,
        FinalizeImageFile=8,
        ContinuousAcquisition=16,
        WaitForAll=32
    }
}
