/*
 * Receives the OnError, OnApplicationChanged and OnStateChanged callbacks of an
 * IPatternLineExEvents source. Each one is passed to its matching public delegate field when that
 * field is set and is otherwise ignored.
 */
namespace Rendario.XT.ViewServer.gen {
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    // Event sink helper class.
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPatternLineExEvents_SinkHelper : IPatternLineExEvents {
        
        /// <summary>
        /// Public so the owner can assign it. The constructor leaves it null, so this kind of
        /// callback does nothing until it is set.
        /// </summary>
        public IPatternLineExEvents_OnErrorEventHandler m_OnErrorDelegate;
        
        public IPatternLineExEvents_OnApplicationChangedEventHandler m_OnApplicationChangedDelegate;
        
        public IPatternLineExEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;
        
        /// <summary>
        /// The owner fills this value in. This class only sets it to zero and never reads it.
        /// </summary>
        public int m_dwCookie;
        
        internal IPatternLineExEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnErrorDelegate = null;
            m_OnApplicationChangedDelegate = null;
            m_OnStateChangedDelegate = null;
        }
        
        public void OnError(int a) {
            if ((m_OnErrorDelegate != null)) {
                m_OnErrorDelegate(a);
            }
        }
        
        public void OnApplicationChanged(object a) {
            if ((m_OnApplicationChangedDelegate != null)) {
                m_OnApplicationChangedDelegate(a);
            }
        }
        
        /// <summary>
        /// The enPatternState value is passed to the delegate unchanged.
        /// </summary>
        public void OnStateChanged(Rendario.XT.Instrument.gen.enPatternState a) {
            if ((m_OnStateChangedDelegate != null)) {
                m_OnStateChangedDelegate(a);
            }
        }
    }
}
