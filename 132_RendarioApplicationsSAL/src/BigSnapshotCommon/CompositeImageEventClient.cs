/*
 * Forwards composite image server events to the owning BigSnapshot. Connect, disconnect and image
 * update notifications each pass straight through while holding this instance's lock. Parameter
 * and status change events are accepted and dropped.
 */
using LibCompositeImage;
using RawImageLib;

namespace BigSnapshotCommon
{
    /// <summary>
    /// Implementation of Event Client 
    /// </summary>
    internal class CompositeImageEventClient: ICompositeImageEvents
    {
        private BigSnapshot SnapshotObject;
        private int _sourceId;
        /// <summary>
        /// The lock belongs to this instance, so it orders only calls arriving through this client.
        /// Other clients calling the same BigSnapshot are not serialized by it.
        /// </summary>
        private object _writeLock = new object(); 

        public CompositeImageEventClient(BigSnapshot inspector, int sourceId)
        {
            SnapshotObject = inspector;
            _sourceId = sourceId;
        }

        public void OnConnect(CompositeImage Server, int ConnectionID)
        {
            lock (_writeLock)
            {
                SnapshotObject.UpdateCIOnConnect(Server, ConnectionID);
            }
        }

        public void OnDisconnect(CompositeImage Server, int ConnectionID)
        {
            lock (_writeLock)
            {
                SnapshotObject.UpdateCIOnDisconnect(Server, ConnectionID);
            }
        }

        public void OnImageUpdate(ref tagRECT UpdateRectangle, int RawImageIndex, int FrameNumber, double TimeStamp, int EndOfFrameEvent, int ConnectionID)
        {
            lock (_writeLock)
            {
                // UpdateRectangle is passed on by ref, so any change BigSnapshot makes to the
                // rectangle is seen by the event's caller.
                SnapshotObject.UpdateCIOnImageUpdate(ref UpdateRectangle, RawImageIndex, FrameNumber, TimeStamp, EndOfFrameEvent, ConnectionID);
            }
        }

        public void OnParameterChanged(CompositeImage Server, int ConnectionID)
        {
            // not used on this level
        }

        public void OnStatusChanged(int Active, CompositeImage Server, int ConnectionID)
        {
            // not used on this level
        }
    }
}
