// Stands in for enActionState of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public enum enActionState
    {
        aIdle = 100,
        enActionCancelled,
        enActionAborted,
        enActionStateExecuting,
        enActionFailed,
        enActionFinished,
        enActionWaiting,
        enActionUnknown,
        as_Unknown = -1,
        as_Cancelled = 1,
        as_Executing = 2,
        as_Idle = 3,
        as_Ready = 4,
        as_Failed = 5,
        as_Finished = 6,
        Idle = 110,
        MI_AS_FAILED,
        MI_AS_READY,
        MI_AS_NOT_WRITEABLE,
        MI_AS_PENDING,
        MI_AS_DONE,
        MI_AS_STARTED,
        MI_AS_ERROR,
        MI_AS_DONE_WITH_ERROR,
    }
}
