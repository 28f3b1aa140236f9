/*
 * Declares the event interface that signals a change of sample holder, along with a matching
 * delegate type. The event has no arguments, so a handler has to ask which holder is now set.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DefaultMember names OnHolderChanged, which also carries DispId 0, the standard COM id for a
    /// default member.
    /// </summary>
    [DefaultMemberAttribute("OnHolderChanged")]
    [InterfaceType(((short)(2)))]
    [Guid("39E685E5-937C-483B-858D-363553FF40FF")]
    [TypeLibType(((short)(4096)))]
    [ComImport()]
    public interface IStemSampleHolderSelectorEvents
    {
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnHolderChanged();
    }
    
    [ComVisible(false)]
    public delegate void IStemSampleHolderSelectorEvents_OnHolderChangedEventHandler();
}
