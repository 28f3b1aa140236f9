// The sink helper for ILayerMgrEvents that no part holds: the object the event provider advises on the
// connection point. Each callback hands on to the delegate that the provider set, if any.
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    /// <summary>
    /// Hidden from type-library browsers and given no class interface, so COM callers reach this
    /// object only through ILayerMgrEvents, the one interface it implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ILayerMgrEvents_SinkHelper : ILayerMgrEvents
    {
        /// <summary>
        /// One public delegate field per event callback, each left null until a handler is
        /// assigned; the provider sets and clears them directly, so they are fields rather than
        /// properties or events.
        /// </summary>
        public ILayerMgrEvents_OnLButtonDblClickEventHandler m_OnLButtonDblClickDelegate;
        public ILayerMgrEvents_OnLButtonDownEventHandler m_OnLButtonDownDelegate;
        public ILayerMgrEvents_OnLButtonUpEventHandler m_OnLButtonUpDelegate;
        public ILayerMgrEvents_OnRButtonDblClickEventHandler m_OnRButtonDblClickDelegate;
        public ILayerMgrEvents_OnRButtonDownEventHandler m_OnRButtonDownDelegate;
        public ILayerMgrEvents_OnRButtonUpEventHandler m_OnRButtonUpDelegate;
        public ILayerMgrEvents_OnMButtonDblClickEventHandler m_OnMButtonDblClickDelegate;
        public ILayerMgrEvents_OnMButtonDownEventHandler m_OnMButtonDownDelegate;
        public ILayerMgrEvents_OnMButtonUpEventHandler m_OnMButtonUpDelegate;
        public ILayerMgrEvents_OnMouseMoveEventHandler m_OnMouseMoveDelegate;
        public ILayerMgrEvents_OnMouseWheelEventHandler m_OnMouseWheelDelegate;
        public ILayerMgrEvents_OnKeyEventHandler m_OnKeyDelegate;
        public ILayerMgrEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;
        public ILayerMgrEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;
        public ILayerMgrEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        public ILayerMgrEvents_OnCoordinatesChangedEventHandler m_OnCoordinatesChangedDelegate;
        public ILayerMgrEvents_OnMouseEnterEventHandler m_OnMouseEnterDelegate;
        public ILayerMgrEvents_OnMouseLeaveEventHandler m_OnMouseLeaveDelegate;
        public ILayerMgrEvents_OnLayerAddedEventHandler m_OnLayerAddedDelegate;
        public ILayerMgrEvents_OnLayerRemovedEventHandler m_OnLayerRemovedDelegate;
        public ILayerMgrEvents_OnLayerHiddenChangedEventHandler m_OnLayerHiddenChangedDelegate;
        public ILayerMgrEvents_OnHasFocusChangedEventHandler m_OnHasFocusChangedDelegate;

        /// <summary>
        /// Finalize hands this value to Unadvise, so it must hold the cookie the connection point
        /// returned when this sink was advised; it stays 0 until then.
        /// </summary>
        public int m_dwCookie;

        public void OnLButtonDblClick(int x, int y)
        {
            // With no handler assigned, the callback returns without doing anything; invoking a
            // null delegate would throw a NullReferenceException, which interop would turn into a
            // failure result for the COM caller.
            if (m_OnLButtonDblClickDelegate != null)
            {
                // The x and y coordinates go through unchanged; this sink neither converts nor
                // validates them.
                m_OnLButtonDblClickDelegate(x, y);
            }
        }

        public void OnLButtonDown(int x, int y)
        {
            if (m_OnLButtonDownDelegate != null)
            {
                m_OnLButtonDownDelegate(x, y);
            }
        }

        public void OnLButtonUp(int x, int y)
        {
            if (m_OnLButtonUpDelegate != null)
            {
                m_OnLButtonUpDelegate(x, y);
            }
        }

        public void OnRButtonDblClick(int x, int y)
        {
            if (m_OnRButtonDblClickDelegate != null)
            {
                m_OnRButtonDblClickDelegate(x, y);
            }
        }

        public void OnRButtonDown(int x, int y)
        {
            if (m_OnRButtonDownDelegate != null)
            {
                m_OnRButtonDownDelegate(x, y);
            }
        }

        public void OnRButtonUp(int x, int y)
        {
            if (m_OnRButtonUpDelegate != null)
            {
                m_OnRButtonUpDelegate(x, y);
            }
        }

        public void OnMButtonDblClick(int x, int y)
        {
            if (m_OnMButtonDblClickDelegate != null)
            {
                m_OnMButtonDblClickDelegate(x, y);
            }
        }

        public void OnMButtonDown(int x, int y)
        {
            if (m_OnMButtonDownDelegate != null)
            {
                m_OnMButtonDownDelegate(x, y);
            }
        }

        public void OnMButtonUp(int x, int y)
        {
            if (m_OnMButtonUpDelegate != null)
            {
                m_OnMButtonUpDelegate(x, y);
            }
        }

        public void OnMouseMove(int x, int y)
        {
            if (m_OnMouseMoveDelegate != null)
            {
                m_OnMouseMoveDelegate(x, y);
            }
        }

        /// <summary>
        /// The wheel delta is handed on as received; its sign and scale come from the firing
        /// source, not from this method.
        /// </summary>
        public void OnMouseWheel(int x, int y, int delta)
        {
            if (m_OnMouseWheelDelegate != null)
            {
                m_OnMouseWheelDelegate(x, y, delta);
            }
        }

        /// <summary>
        /// The key arrives as a BSTR and the marshaler converts it to a managed string before this
        /// body runs, so the handler receives an ordinary string.
        /// </summary>
        public void OnKey([MarshalAs(UnmanagedType.BStr)]string key)
        {
            if (m_OnKeyDelegate != null)
            {
                m_OnKeyDelegate(key);
            }
        }

        /// <summary>
        /// The key code is an unsigned 32-bit value passed through unchanged; OnKeyUp handles it
        /// the same way.
        /// </summary>
        public void OnKeyDown(uint keyCode)
        {
            if (m_OnKeyDownDelegate != null)
            {
                m_OnKeyDownDelegate(keyCode);
            }
        }

        public void OnKeyUp(uint keyCode)
        {
            if (m_OnKeyUpDelegate != null)
            {
                m_OnKeyUpDelegate(keyCode);
            }
        }

        public void OnKeyPress([MarshalAs(UnmanagedType.BStr)] string key)
        {
            if (m_OnKeyPressDelegate != null)
            {
                m_OnKeyPressDelegate(key);
            }
        }

        /// <summary>
        /// The callbacks for coordinate changes, mouse enter and mouse leave carry no arguments, so
        /// their handlers learn only that the event happened.
        /// </summary>
        public void OnCoordinatesChanged()
        {
            if (m_OnCoordinatesChangedDelegate != null)
            {
                m_OnCoordinatesChangedDelegate();
            }
        }

        public void OnMouseEnter()
        {
            if (m_OnMouseEnterDelegate != null)
            {
                m_OnMouseEnterDelegate();
            }
        }

        public void OnMouseLeave()
        {
            if (m_OnMouseLeaveDelegate != null)
            {
                m_OnMouseLeaveDelegate();
            }
        }

        /// <summary>
        /// The layer arrives as an input-only interface pointer; the handler gets the managed
        /// wrapper for the same layer and nothing is marshaled back to the caller.
        /// </summary>
        public void OnLayerAdded([In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer)
        {
            if (m_OnLayerAddedDelegate != null)
            {
                m_OnLayerAddedDelegate(pILayer);
            }
        }

        public void OnLayerRemoved([In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer)
        {
            if (m_OnLayerRemovedDelegate != null)
            {
                m_OnLayerRemovedDelegate(pILayer);
            }
        }

        /// <summary>
        /// The layer and its new hidden flag arrive together, so a single handler call reports both
        /// which layer changed and its new state.
        /// </summary>
        public void OnLayerHiddenChanged([In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer,
            bool isHidden)
        {
            if (m_OnLayerHiddenChangedDelegate != null)
            {
                m_OnLayerHiddenChangedDelegate(pILayer, isHidden);
            }
        }

        /// <summary>
        /// The focus flag is passed as received, whether focus was gained or lost.
        /// </summary>
        public void OnHasFocusChanged(bool HasFocus)
        {
            if (m_OnHasFocusChangedDelegate != null)
            {
                m_OnHasFocusChangedDelegate(HasFocus);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create sinks; the cookie starts at 0 and
        /// holds a real value only after the provider advises the sink.
        /// </summary>
        internal ILayerMgrEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
