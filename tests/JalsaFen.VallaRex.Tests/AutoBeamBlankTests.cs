/*
 * Drives the AutoBeamBlank wrapper against a fake IOM4 server: a server mode change must reach
 * subscribers on the event dispatcher's thread, a set mode must be released on the server exactly
 * once, and a COM failure must surface as an OpticsException. The wrapper and dispatcher hang off
 * one dispose stack per test instance, torn down in Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Iom4AcquisitionRCW;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.IOM4.Pillar;
using Rendario.Applications.Common.Omp.Interface;
using Xunit;
using OmpAutoBeamBlank = Rendario.Applications.Common.Omp.Interface.IAutoBeamBlank;
using OmpAutoBeamBlankMode = Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode;

namespace JalsaFen.VallaRex.Tests
{
    public class AutoBeamBlankTests : IDisposable
    {
        private readonly DisposeStack _disposeStack = new DisposeStack();
        private readonly ServerAutoBeamBlank _server = new ServerAutoBeamBlank();
        private readonly OmpAutoBeamBlank _autoBeamBlank;

        public AutoBeamBlankTests()
        {
            // The platform hands the wrapper the dispatcher it raises events on; that dispatcher
            // is owned by the test's dispose stack.
            var platform = new Platform { EventDispatcher = new Dispatcher(_disposeStack, "events", "events", ApartmentState.MTA) };
            _autoBeamBlank = new AutoBeamBlank(_server, _disposeStack, platform);
        }

        public void Dispose() => _disposeStack.Dispose();

        [Fact]
        public void A_mode_change_on_the_server_reaches_subscribers_through_the_event_dispatcher()
        {
            var received = new ManualResetEventSlim();
            // A cast -1 marks that no event has arrived yet.
            var mode = (OmpAutoBeamBlankMode)(-1);
            var thread = Thread.CurrentThread;
            Thread raisedOn = null;
            _autoBeamBlank.AutoBeamBlankModeChanged += (_, m) => { mode = m; raisedOn = Thread.CurrentThread; received.Set(); };

            _server.RaiseModeChanged(2);

            Assert.True(received.Wait(TimeSpan.FromSeconds(5)));
            Assert.Equal((OmpAutoBeamBlankMode)2, mode);
            // The handler ran on a thread other than the test thread, so the event was passed
            // through the dispatcher.
            Assert.NotSame(thread, raisedOn);
        }

        [Fact]
        public void Setting_a_mode_holds_it_on_the_server_until_released_once()
        {
            // Only mode 1 reports as supported, so SetMode with 3 below is refused.
            _server.Supported = 1;

            var setting = _autoBeamBlank.SetMode((OmpAutoBeamBlankMode)1);
            Assert.Equal(1, _server.Mode);
            Assert.Equal((OmpAutoBeamBlankMode)1, setting.Mode);

            // Releasing twice disposes the server's setting once; the second release does nothing.
            setting.ReleaseMode();
            setting.ReleaseMode();
            Assert.Equal(1, _server.LastSetting.Disposals);

            Assert.Throws<NotSupportedException>(() => _autoBeamBlank.SetMode((OmpAutoBeamBlankMode)3));
        }

        [Fact]
        public void A_server_failure_surfaces_as_an_optics_exception_naming_the_operation()
        {
            _server.Failure = new COMException("beam blanker offline");

            // The Mode getter throws the COMException, which GetMode wraps with the operation's
            // name and the COM message, keeping the original as inner exception.
            var exception = Assert.Throws<OpticsException>(() => _autoBeamBlank.GetMode());

            Assert.Contains("GetMode", exception.Message);
            Assert.Contains("beam blanker offline", exception.Message);
            Assert.Same(_server.Failure, exception.InnerException);
        }

        private sealed class Platform : IPlatformAccess
        {
            public IDispatcher EventDispatcher { get; set; }
        }

        /// <summary>
        /// SupportsMode is true only for Supported, SetMode records the mode and returns a new
        /// counting setting, and Mode throws Failure once it is set.
        /// </summary>
        private sealed class ServerAutoBeamBlank : Iom4AcquisitionRCW.IAutoBeamBlank, IAutoBeamBlankEvents_Event
        {
            public int Supported { get; set; }
            public COMException Failure { get; set; }
            public ServerModeSetting LastSetting { get; private set; }
            public event _IAutoBeamBlankEvents_ModeChangedEventHandler ModeChanged;

            public int Mode => Failure == null ? _mode : throw Failure;
            private int _mode;
            public int DefaultMode => 0;
            public bool get_SupportsMode(int mode) => mode == Supported;

            public object SetMode(int mode)
            {
                _mode = mode;
                return LastSetting = new ServerModeSetting();
            }

            public void RaiseModeChanged(int mode) => ModeChanged?.Invoke(mode);
        }

        private sealed class ServerModeSetting : Iom4AcquisitionRCW.IAutoBeamBlankModeSetting
        {
            public int Disposals { get; private set; }
            public void Dispose() => Disposals++;
        }
    }
}
