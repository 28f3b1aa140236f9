// Stands in for IControlItemExternalTransferState of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IControlItemExternalTransferState
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enLoadlockExternalExchange State, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
        enLoadlockExternalExchange Value { get; }
    }
}
