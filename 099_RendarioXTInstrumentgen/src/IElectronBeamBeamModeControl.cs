/*
 * Declares a dual control for enEBeamMode that is set through Value or requested through
 * SetTargetValue with an optional CallType defaulting to zero. IsControllable is read-only, and
 * the property accessors follow SetTargetValue in declaration order.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("9F9D7216-7E9D-4EC9-A1EF-845BD2BBE271")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IElectronBeamBeamModeControl
    {
        
        [DispId(0x00000001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValue([In()] enEBeamMode State, [In()] enCallType CallType = default(enCallType));
        enEBeamMode Value { get; set; }

        bool IsControllable { get; }
    }
}
