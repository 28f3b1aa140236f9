/*
 * Declares one dual command that requests an enBeamAngleTypeForCP2 state. CallType is optional and
 * defaults to the zero value of enCallType, so callers may omit it.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("0C863B3D-166C-48BA-9A62-B66AA8B86AA1")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IElectronBeamAngleTypeForCP2Control
    {
        
        [DispId(0x00000001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValue([In()] enBeamAngleTypeForCP2 State, [In()] enCallType CallType = default(enCallType));
    }
}
