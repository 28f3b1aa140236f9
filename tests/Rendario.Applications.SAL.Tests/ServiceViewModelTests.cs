// Jobs of the vacuum service view's model (Vacuum.ServiceView.Model), which lists an element for each object of the
// vacuum scheme in the object model, in the vacuum function group.
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ObjectModel;
using Xunit;
using VacuumFunctionGroup = Rendario.Applications.SAL.Vacuum.VacuumFunctionGroup;

namespace Rendario.Applications.SAL.Tests
{
    public class ServiceViewModelTests
    {
        private readonly ObjectModelNode objectModel = ObjectModelServer.Connect("localhost");

        [Fact]
        public void SchemeListsATurboPumpOnce()
        {
            objectModel.Add("Instrument.Vacuum.ServiceView.Scheme.TMP1", new TurboPumpObject("TMP1"));

            // The microscope implementation keeps one vacuum function group per process, so the group is made here as its
            // function group manager makes it, after the pump is in the scheme.
            var vacuum = SalLogger.Create<VacuumFunctionGroup, Vacuum.IVacuum>(SALConfiguration.CreateDefault(), new SessionInformation("localhost", string.Empty, string.Empty));
            var model = SalLogger.GetTarget(((VacuumFunctionGroup)SalLogger.GetTarget(vacuum)).ServiceView);
            var element = Assert.Single((IList<IServiceViewElement>)model.GetType().GetProperty("Scheme").GetValue(model));

            Assert.Equal("TMP1", element.Name);
        }

        private sealed class TurboPumpObject : ObjectModelNode, VacuumTurboPump
        {
            public TurboPumpObject(string name) : base(name) { }
            public void GetState(out VacuumTurboPumpState pState) => throw new NotSupportedException();
            public void GetSpeedPercentage(out int plSpdPercentage) => throw new NotSupportedException();
            public void GetStandByMode(out bool pbStandBy) => throw new NotSupportedException();
            public void GetFanIsOn(out bool pbFan) => throw new NotSupportedException();
            public void GetSpeedReady(out bool pbSpdReady) => throw new NotSupportedException();
            public void HasFeature(VacuumTurboFeatures aFeature, out bool pbHas) => throw new NotSupportedException();
            public VacuumDeviceColor GetDeviceColor() => throw new NotSupportedException();
            public event IVacuumTurboPumpEvents_OnStateChangedEventHandler StateChanged { add { } remove { } }
            public event IVacuumTurboPumpEvents_OnSpeedPercentageChangedEventHandler SpeedChanged { add { } remove { } }
            public event IVacuumTurboPumpEvents_OnStandbyModeChangedEventHandler StandByModeChanged { add { } remove { } }
            public event IVacuumTurboPumpEvents_OnFanStateModeChangedEventHandler FanStateChanged { add { } remove { } }
            public event IVacuumTurboPumpEvents_OnSpeedReadySignalChangedEventHandler SpeedReadyStateChanged { add { } remove { } }
        }
    }
}
