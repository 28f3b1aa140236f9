/*
 * Receives calls from the COM source and forwards each one to a delegate. The provider sets one
 * delegate field per sink, so only one of the three methods acts for a given instance, and it
 * stores the Advise cookie in m_dwCookie.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System.Runtime.InteropServices;    
    
    
    /// <summary>
    /// No class interface is generated, so COM sees only the implemented event interface; FHidden
    /// hides the type from type-library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPatternCleaningCrossSectionExEvents_SinkHelper : global::Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents
    {
        
        public IPatternCleaningCrossSectionExEvents_OnErrorEventHandler m_OnErrorDelegate;
        
        public IPatternCleaningCrossSectionExEvents_OnApplicationChangedEventHandler m_OnApplicationChangedDelegate;
        
        public IPatternCleaningCrossSectionExEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;
        
        /// <summary>
        /// The provider passes this Advise cookie to Unadvise when the handler is removed.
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
        /// Internal, so only this assembly's providers create sinks.
        /// </summary>
        internal IPatternCleaningCrossSectionExEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnErrorDelegate = null;
            m_OnApplicationChangedDelegate = null;
            m_OnStateChangedDelegate = null;
        }
    }
}
