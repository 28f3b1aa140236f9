namespace Rendario.XT.Gui.gen
{
    using System.Runtime.InteropServices;

    // A _IConnectorEvents_SinkHelper instance is created for each handler that
    // is added. The _IConnectorEvents_SinkHelper provides an 
    // implementation of the _IConnectorEvents interface with delegates
    // used as a mechanism for unmanaged code to call managed methods.
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IConnectorEvents_SinkHelper : _IConnectorEvents
    {
        /// <summary>
        /// Each sink carries exactly one of the two delegates; the other stays null.
        /// </summary>
        public _IConnectorEvents_OnImageChangedEventHandler m_OnImageChangedDelegate;
        public _IConnectorEvents_FullFrameModeChangedEventHandler m_FullFrameModeChangedDelegate;
        public int m_dwCookie;
    
        public void OnImageChanged()
        {
            // The null checks let a sink made for one event ignore calls for the other, since the
            // COM source calls both methods on every sink.
            if( m_OnImageChangedDelegate != null )
            {
                m_OnImageChangedDelegate();
            }
            return;
        }
        public void FullFrameModeChanged(bool fullFrame)
        {
            if( m_FullFrameModeChangedDelegate != null )
            {
                m_FullFrameModeChangedDelegate(fullFrame);
            }
            return;
        }

        /// <summary>
        /// Internal, so sinks are created only through the event provider's add methods.
        /// </summary>
        internal _IConnectorEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnImageChangedDelegate = null;
            m_FullFrameModeChangedDelegate = null;
        }
    }
}
