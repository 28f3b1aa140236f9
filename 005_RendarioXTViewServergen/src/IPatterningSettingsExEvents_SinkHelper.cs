/*
 * Receives the two settings events from the COM source and passes each to the delegate the
 * provider stored. A null delegate makes the method a no-op, and the provider sets one delegate
 * per sink.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System.Runtime.InteropServices;    
    
    /// <summary>
    /// No class interface is exposed to COM, only the implemented event interface; FHidden hides
    /// the type in type-library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPatterningSettingsExEvents_SinkHelper : global::Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents
    {
        
        public IPatterningSettingsExEvents_OnUsedIonBeamCurrentTypeChangedEventHandler m_OnUsedIonBeamCurrentTypeChangedDelegate;
        
        public IPatterningSettingsExEvents_OnUpdatePatterningBeamCurrentEventHandler m_OnUpdatePatterningBeamCurrentDelegate;
        
        /// <summary>
        /// Advise cookie the provider later passes to Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        public void OnUsedIonBeamCurrentTypeChanged(enUsedBeamCurrentType a)
        {
            if ((m_OnUsedIonBeamCurrentTypeChangedDelegate != null))
            {
                m_OnUsedIonBeamCurrentTypeChangedDelegate(a);
            }
        }
        
        public void OnUpdatePatterningBeamCurrent(int a)
        {
            if ((m_OnUpdatePatterningBeamCurrentDelegate != null))
            {
                m_OnUpdatePatterningBeamCurrentDelegate(a);
            }
        }
        
        internal IPatterningSettingsExEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnUsedIonBeamCurrentTypeChangedDelegate = null;
            m_OnUpdatePatterningBeamCurrentDelegate = null;
        }
    }
}
