/*
 * Implements the event interface that the COM source calls and passes each event to its delegate.
 * The provider fills one delegate field per sink, and methods whose delegate is null return
 * without effect.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM sees only the implemented event interface, with no class interface, and FHidden hides
    /// the type in type-library browsing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPatternRegularCrossSectionExEvents_SinkHelper : global::Rendario.XT.ViewServer.gen.IPatternRegularCrossSectionExEvents
    {
        
        public IPatternRegularCrossSectionExEvents_OnErrorEventHandler m_OnErrorDelegate;
        
        public IPatternRegularCrossSectionExEvents_OnApplicationChangedEventHandler m_OnApplicationChangedDelegate;
        
        public IPatternRegularCrossSectionExEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;
        
        /// <summary>
        /// Set by the provider from Advise and passed back to Unadvise on removal.
        /// </summary>
        public int m_dwCookie;
        
        public void OnError(int a)
        {
            if ((m_OnErrorDelegate != null))
            {
                m_OnErrorDelegate(a);
            }
        }
        
        public void OnApplicationChanged(object a)
        {
            if ((m_OnApplicationChangedDelegate != null))
            {
                m_OnApplicationChangedDelegate(a);
            }
        }
        
        public void OnStateChanged(global::Rendario.XT.Instrument.gen.enPatternState a)
        {
            if ((m_OnStateChangedDelegate != null))
            {
                m_OnStateChangedDelegate(a);
            }
        }
        
        /// <summary>
        /// Internal, so sinks are created only from within this assembly.
        /// </summary>
        internal IPatternRegularCrossSectionExEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnErrorDelegate = null;
            m_OnApplicationChangedDelegate = null;
            m_OnStateChangedDelegate = null;
        }
    }
}
