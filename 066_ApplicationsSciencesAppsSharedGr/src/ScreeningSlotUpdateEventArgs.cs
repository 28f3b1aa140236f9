using System;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared
{
    /// <summary>
    /// One property of a screening slot changed: the slot, the property's name and its new value.
    /// </summary>
    public class ScreeningSlotUpdateEventArgs : EventArgs
    {
        public ScreeningSlotUpdateEventArgs(int slotId, string propertyName, object value)
        {
            SlotId = slotId;
            PropertyName = propertyName;
            Value = value;
        }

        public int SlotId { get; }

        public string PropertyName { get; }

        public object Value { get; }
    }
}
