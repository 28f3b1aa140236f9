/*
 * Sets the target state of an automatic quick-flip holder through a COM object that raises
 * IAutomaticQuickFlipHolderStateControlEvents. CallType is optional and defaults to the zero value
 * of enCallType when it is left out.
 */
using Rendario.XT.Common.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("9A9B4373-19BE-455E-9CD2-1A75D8351571")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IAutomaticQuickFlipHolderStateControlEvents))]
    public class AutomaticQuickFlipHolderStateControlClass : 
        IAutomaticQuickFlipHolderStateControl,
        AutomaticQuickFlipHolderStateControl,
        IAutomaticQuickFlipHolderStateControlEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SetTargetValue(
          [In] enAutomaticQuickFlipHolderState State, [In] enCallType CallType = default(enCallType));
    }
}
