/*
 * Each test puts items into the object model opened by ObjectModelServer.Connect, drives them
 * through the access layer's wrappers or changes them on the node side, and then checks that both
 * sides agree. Function groups come from SalLogger.Create with a default configuration and a
 * session for the same host. Actions are also tested on their own, as ObjectModelAction and
 * ActionDefault, for their state after success and after a thrown exception.
 */
extern alias microscope;

// Jobs of the microscope access layer over the in-memory object model of the instrument server: a session made from
// the server address, the function groups made from it as the microscope implementation makes them, and the
// instrument services that the microscope implementation hands out over the plain instrument.
using System;
using System.Threading;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.ExtendedControl;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ObjectModel;
using Xunit;
using MicroscopeImpl = microscope::Rendario.Applications.SAL.Microscope.MicroscopeImpl;

namespace Rendario.Applications.SAL.Tests
{
    public class SalTests
    {
        /// <summary>
        /// xUnit makes a new SalTests for each test, so this connection is opened once per test;
        /// this class never removes the items it adds under fixed paths.
        /// </summary>
        private readonly ObjectModelNode objectModel = ObjectModelServer.Connect("localhost");
        private readonly SessionInformation session = new SessionInformation("localhost", string.Empty, string.Empty);

        private TInterface Create<TGroup, TInterface>()
        {
            return SalLogger.Create<TGroup, TInterface>(SALConfiguration.CreateDefault(), session);
        }

        [Fact]
        public void ParameterWrappersSetAndReadTheirObjectModelValues()
        {
            // The last two arguments are the limits: 10 and 5 come back below as
            // LogicalLimits.Max.
            var omFloat = objectModel.Add("Instrument.Test.Float", new ParameterFloatObject(1.5, 0, 10));
            var omInteger = objectModel.Add("Instrument.Test.Integer", new ParameterIntegerObject(3, 0, 5));
            var omBoolean = objectModel.Add("Instrument.Test.Boolean", new ParameterBooleanObject(false));
            var omString = objectModel.Add("Instrument.Test.String", new ParameterStringObject("a"));
            var instrument = Create<InstrumentFunctionGroup, IInstrument>();

            var parameterFloat = instrument.GetParameterFloat("Instrument.Test.Float");
            parameterFloat.ActualValue = 2.5;
            var parameterInteger = instrument.GetParameterInteger("Instrument.Test.Integer");
            parameterInteger.ActualValue = 4;
            instrument.GetParameterBoolean("Instrument.Test.Boolean").ActualValue = true;
            instrument.GetParameterString("Instrument.Test.String").ActualValue = "b";
            // This is set on the node after the wrapper wrote 2.5, so reading 7.25 below shows
            // that the wrapper reports the node's current value.
            omFloat.Value = 7.25;

            Assert.Equal(7.25, parameterFloat.ActualValue);
            Assert.Equal(10, parameterFloat.LogicalLimits.Max);
            Assert.Equal(4, omInteger.Value);
            Assert.Equal(5, parameterInteger.LogicalLimits.Max);
            Assert.True(omBoolean.Value);
            Assert.Equal("b", omString.Value);
            // 6 is above the limit of 5, so the set throws, and the next line shows that the value
            // stays at 4.
            Assert.Throws<ArgumentException>(() => parameterInteger.ActualValue = 6);
            Assert.Equal(4, parameterInteger.ActualValue);
        }

        [Fact]
        public void ControlItemRefusesATargetOutsideItsLogicalLimitsAsOutOfRange()
        {
            // The limits are -1e-6 to 1e-6, so 5e-7 is inside them and 2e-6 is outside.
            var omItem = objectModel.Add("Instrument.ExtendedControl.ElectronBeam.LowerOctupole.BeamDeflectionDC.X", new ControlItemFloatObject(0, -1e-6, 1e-6));
            var item = Create<ExtendedControlGroup, IExtendedControl>().BeamLowerOctupole.BeamDeflectionDCX;

            item.TargetValue = new Length(5e-7);
            var outside = Assert.Throws<ArgumentOutOfRangeException>(() => item.TargetValue = new Length(2e-6));
            // Once the node is not controllable, even the in-range 2e-7 is refused, this time as
            // SALException, and the target stays at 5e-7.
            omItem.IsControllable = false;
            Assert.Throws<SALException>(() => item.TargetValue = new Length(2e-7));

            Assert.Contains("outside of logical limits", outside.Message);
            Assert.Equal(5e-7, omItem.TargetValue);
            Assert.Equal(5e-7, (double)item.TargetValue);
        }

        [Fact]
        public void ActionRunsAndReportsItsState()
        {
            var runs = 0;
            objectModel.Add("Instrument.Test.Action", new ActionObject("Action", () => runs++));
            var action = Create<InstrumentFunctionGroup, IInstrument>().GetAction("Instrument.Test.Action");

            Assert.Equal(ActionState.Idle, action.State());
            // The count and the Finished state are read right after Start with no waiting, so
            // Start returns only after the work has run.
            action.Start();

            Assert.Equal(1, runs);
            Assert.Equal(ActionState.Finished, action.State());
        }

        [Fact]
        public void ActionMadeFromAnObjectModelItemStartsOnAnStaThread()
        {
            var runs = 0;
            var action = new ObjectModelAction(new ActionObject("Action", () => runs++), "Action");
            Exception failure = null;
            var thread = new Thread(() => { try { action.Start(); } catch (Exception e) { failure = e; } });
            // An exception on this thread would not reach the test thread, so it is caught into
            // failure and checked after Join.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.Null(failure);
            Assert.Equal(1, runs);
        }

        [Fact]
        public void ActionWhoseWorkFailsReturnsToIdle()
        {
            var action = new ActionDefault(() => { throw new InvalidOperationException(); });

            // The work's exception reaches the caller of Start, and State, a property here, is
            // back to Idle afterwards.
            Assert.Throws<InvalidOperationException>(() => action.Start());
            Assert.Equal(ActionState.Idle, action.State);
        }

        [Fact]
        public void InstrumentServicesReportWhatTheObjectModelHolds()
        {
            // A user logs in through the session node before the services are made, and the
            // session info checked below reflects that login.
            var messages = (MessageListObject)objectModel.GetObject("Instrument.Service.MessageList");
            ((SessionObject)objectModel.GetObject("Instrument.Service.Session")).LogIn("operator", "User");
            var services = new MicroscopeImpl().InstrumentServices;
            Rendario.Applications.SAL.MessageEntry alarm = null;
            services.AlarmService.AlarmAdded += (sender, e) => alarm = e.Data;

            // An error alert with id 7 should reach the handler as an Alarm entry with the same id
            // and description.
            messages.Post(new MessageEntryObject(7, enMessageListEntryType.enTypeErrorAlert, "Vacuum lost", "Vacuum"));

            Assert.Equal(7, alarm.Id);
            Assert.Equal(MessageEntryType.Alarm, alarm.EntryType);
            Assert.Equal("Vacuum lost", alarm.Description);
            Assert.Equal("operator", services.InstrumentSessionInfo.UserName);
            Assert.True(services.InstrumentSessionInfo.LoggedIn);
            Assert.Equal("DualBeam", services.InstrumentInfo.SystemType);
            Assert.Equal(new Version(7, 6, 1), services.InstrumentInfo.ServerVersion);
        }
    }
}
