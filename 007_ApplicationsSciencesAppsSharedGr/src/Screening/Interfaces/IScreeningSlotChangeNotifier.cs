/*
 * Publishes slot changes as two events. SendUpdate carries a slot id, a property name and a value,
 * while SendImageUpdate carries a slot id and an image as a tuple. Callers can read and set the
 * PauseNotification flag.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Rendario.SharedObjects;
using System;

namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    public interface IScreeningSlotChangeNotifier
    {
        event EventHandler<ScreeningSlotUpdateEventArgs> ScreeningSlotChanged;

        event EventHandler<(int, MicroscopeImage)> ScreeningSlotImageChanged;

        void SendUpdate(int slotId, string propertyName, object value);
        void SendImageUpdate(int slotId, MicroscopeImage microscopeImage);

        bool PauseNotification { get; set; }
    }
}
