/*
 * Declares a COM-imported class whose one method, ActivateStage, is carried out by the COM object
 * behind it. The class also raises the IActiveStageEvents events to .NET subscribers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("D95ECCD6-D991-4E60-8B2F-4D6FC6E0426B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IActiveStageEvents))]
    public class ActiveStageClass : IActiveStage, ActiveStage, IActiveStageEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ActivateStage([In] StageType stage);
    }
}
