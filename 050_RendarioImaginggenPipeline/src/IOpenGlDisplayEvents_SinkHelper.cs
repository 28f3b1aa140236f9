/*
 * Receives OnImageDataChanged calls from the COM source and passes the rectangle, frame number and
 * end-of-frame flag unchanged to the delegate set by the event provider; with no delegate set, the
 * call is dropped.
 */
namespace Rendario.Imaging.gen.Pipeline
{
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IOpenGlDisplayEvents_SinkHelper : IOpenGlDisplayEvents
    {
        /// <summary>
        /// Cookie returned by Advise; the provider uses it to Unadvise this sink.
        /// </summary>
        public int m_dwCookie;

        public IOpenGlDisplayEvents_OnImageDataChangedEventHandler m_OnImageDataChangedDelegate;

        public void OnImageDataChanged(Rendario.Common.gen.RectangleInt a, int b, bool c)
        {
            if (m_OnImageDataChangedDelegate != null)
            {
                m_OnImageDataChangedDelegate(a, b, c);
                return;
            }

        }



        internal IOpenGlDisplayEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnImageDataChangedDelegate = null;
        }
    }
}
