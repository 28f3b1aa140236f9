// Stands in for enCallType of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public enum enCallType
    {
        ctNormal,
        callNormal,
        enSync,
        CT_OM_INTERNAL,
        enCALLTYPE_ASYNC,
        ct_Async,
        UserDriven,
        LongCall,
        ShortCall,
        SYNC,
        enSynchronous,
        enAsynchronous,
        enCT_Direct,
        enCT_Trigger,
        Normal,
        Simulate,
        CT_SYNC_CALL,
        CT_ASYNC_CALL,
        ctAsync,
        call_type_sync,
        enOSDefault,
        ct_Commit,
        enBlocking,
        enCallSync,
        IPC_CALLTYPE_NOWAIT,
        ctCommandExecution,
        Blocking,
        enCallTypeUnknown,
        enCallType_Asynchronous,
        enCallType_Synchronous,
        enCallDefault,
        ctSynchronous,
        ctAsynchronous,
        enCallTypeSync,
        enCallTypeAsync,
        enAsync_Move,
        enSim_Move,
        CT_BlockingWait,
        enCallType_Async,
        enCallType_Sync,
        enCallType_Absolute,
        enCallTypeSynchronous,
        enCTBlocking,
        enCallBlocking,
        enCallType_Normal,
        kSynchronous,
        Synchronous,
    }
}
