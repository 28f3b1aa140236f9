/*
 * Reports a retractable compustage navigation device as unavailable: the constructor keeps neither
 * argument, IsAvailable is always false, and no code in the class raises the Moved or
 * MoveCompleted events.
 */
using System;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.NavigationDevices
{
    public class RetractableCompustageNavigation : IRetractableCompustageNavigation
    {
        public RetractableCompustageNavigation(ISessionInformation sessionInfo, string navigationOMName) {}

        public NavigationDevice Type => NavigationDevice.RetractableCompustage;

        public bool IsAvailable => false;

        public event EventHandler Moved;
        public event EventHandler MoveCompleted;
    }
}
