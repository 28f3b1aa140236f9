/*
 * Forwards OnPatternAdded and OnPatternRemoved from the COM source to whichever delegate field the
 * provider filled. If that delegate is null, the method returns without doing anything.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Only the implemented event interface is exposed to COM, and FHidden keeps the type out of
    /// type-library browsing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPatternListExEvents_SinkHelper : global::Rendario.XT.ViewServer.gen.IPatternListExEvents
    {
        
        public IPatternListExEvents_OnPatternAddedEventHandler m_OnPatternAddedDelegate;
        
        public IPatternListExEvents_OnPatternRemovedEventHandler m_OnPatternRemovedDelegate;
        
        /// <summary>
        /// Cookie from Advise, used by the provider's Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        public void OnPatternAdded(int a)
        {
            if ((m_OnPatternAddedDelegate != null))
            {
                m_OnPatternAddedDelegate(a);
            }
        }
        
        public void OnPatternRemoved(int a)
        {
            if ((m_OnPatternRemovedDelegate != null))
            {
                m_OnPatternRemovedDelegate(a);
            }
        }
        
        internal IPatternListExEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnPatternAddedDelegate = null;
            m_OnPatternRemovedDelegate = null;
        }
    }
}
