/*
 * Declares a door with split start and wait calls for opening and closing, a state and a
 * control-allowed flag, availability, and events carrying a UserDoorHatchState and a bool.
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
    public interface IUserDoorHatch
    {
        bool IsAvailable { get; }
        void StartOpen();
        void WaitForOpened();
        void StartClose();
        void WaitForClosed();
        UserDoorHatchState State { get; }
        bool IsControlAllowed { get; }
        event EventHandler<EventArgs<UserDoorHatchState>> StateChanged;
        event EventHandler<EventArgs<bool>> IsControlAllowedChanged;
    }
}
