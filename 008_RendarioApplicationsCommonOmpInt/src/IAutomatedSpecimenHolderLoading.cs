/*
 * Automated specimen holder loading, where insertion and retraction each have a Begin method and a
 * Wait method, State holds an AutomatedSpecimenHolderLoadingState and StateChanged carries one. It
 * also exposes the clamshell door, holder presence detection and the holder id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IAutomatedSpecimenHolderLoading
    {
        event EventHandler<EventArgs<AutomatedSpecimenHolderLoadingState>> StateChanged;
        void WaitForInsert();
        void BeginRetract();
        void WaitForRetract();
        AutomatedSpecimenHolderLoadingState State { get; }
        IUserDoorHatch ClamshellDoor { get; }
        ISpecimenHolderPresenceDetection PresenceDetection { get; }
        ISpecimenHolderId SpecimenHolderId { get; }
        void BeginInsert();
    }
}
