/*
 * Tests the gun lens interactor that the factory picks for a source object. A field emission
 * source with a gun gets the focus-index interactor, one without gets the plain source interactor,
 * and any other source type gets a default whose reads throw. The lens setting is one double
 * holding the main index as its integer part and the fine index in tenths, and lens changes from
 * the server are raised through the platform's event dispatcher.
 */
using System;
using System.Threading;
using IomGunRCW;
using ISource = IomGunRCW.ISource;
using IFieldEmissionSource = IomGunRCW.IFieldEmissionSource;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.IOM4.Pillar.GunLensInteractor;
using Rendario.Applications.Common.Omp.Interface;
using Xunit;

namespace JalsaFen.VallaRex.Tests
{
    public class GunLensInteractorTests : IDisposable
    {
        /// <summary>
        /// Any type other than the fake's default FieldEmission selects the non-field-emission
        /// path.
        /// </summary>
        private const enSourceType NotFieldEmission = (enSourceType)1;
        private readonly DisposeStack _disposeStack = new DisposeStack();
        private readonly Platform _platform;

        public GunLensInteractorTests()
        {
            _platform = new Platform { EventDispatcher = new Dispatcher(_disposeStack, "events", "events", ApartmentState.MTA) };
        }

        public void Dispose() => _disposeStack.Dispose();

        /// <summary>
        /// Each call builds a new factory over the source and returns the interactor it chooses.
        /// </summary>
        private IGunLensInteractor Create(ServerSource source) => new GunLensInteractorFactory(source, _platform, _disposeStack).Create();

        [Fact]
        public void The_factory_picks_the_interactor_that_the_source_supports()
        {
            // Setting Gun selects GunLensInteractorForIOMSource2_1; leaving it null selects
            // GunLensInteractorForIOMSource.
            Assert.IsType<GunLensInteractorForIOMSource2_1>(Create(new ServerSource { Gun = new ServerGun() }));
            Assert.IsType<GunLensInteractorForIOMSource>(Create(new ServerSource()));

            var other = Create(new ServerSource { Type = NotFieldEmission });
            Assert.IsType<DefaultGunLensInteractorForNonFieldEmissionSources>(other);
            Assert.Throws<SourceException>(() => other.GetGunLens());
        }

        [Fact]
        public void The_gun_lens_setting_holds_the_main_index_and_the_fine_step_in_tenths()
        {
            var source = new ServerSource { GunlensSetting = 4.3 };
            var interactor = Create(source);

            var gunLens = interactor.GetGunLens();
            // 4.3 splits into main index 4 and fine index 3.
            Assert.Equal(4, gunLens.MainIndex);
            Assert.Equal(3, gunLens.FineIndex);

            interactor.SetGunLens(new GunLens(6, 2));
            // GunLens(6, 2) is written back as 6 + 2/10 = 6.2, compared to 10 decimal places to
            // allow floating-point error.
            Assert.Equal(6.2, source.GunlensSetting, 10);
            Assert.True(interactor.IsFineGunLensAvailable());
            // Probing for fine steps leaves the setting as it was.
            Assert.Equal(6.2, source.GunlensSetting, 10);
        }

        [Fact]
        public void A_server_that_drops_the_fine_step_has_no_fine_gun_lens_and_keeps_its_setting()
        {
            // WholeStepsOnly makes the fake floor every write, like a server without fine steps.
            var source = new ServerSource { GunlensSetting = 7, WholeStepsOnly = true };
            var interactor = Create(source);

            Assert.False(interactor.IsFineGunLensAvailable());
            // The failed probe still leaves the whole-step setting at 7.
            Assert.Equal(7, source.GunlensSetting);
            // A fine index of 5 is rejected with a SourceException instead of being floored away.
            var exception = Assert.Throws<SourceException>(() => interactor.SetGunLens(new GunLens(7, 5)));
            Assert.Contains("fine index is not supported", exception.Message);
        }

        [Fact]
        public void A_gun_with_a_focus_index_is_focused_to_the_coarse_and_fine_index()
        {
            var gun = new ServerGun();
            var interactor = Create(new ServerSource { Gun = gun });

            // With a focus-index gun, SetGunLens starts focusing to coarse 3 and fine 7 and waits
            // for it, and GetGunLens reads those values back.
            interactor.SetGunLens(new GunLens(3, 7));

            Assert.Equal(3, interactor.GetGunLens().MainIndex);
            Assert.Equal(7, interactor.GetGunLens().FineIndex);
            Assert.True(gun.Waited);
        }

        [Fact]
        public void A_lens_change_on_the_server_is_raised_through_the_event_dispatcher()
        {
            var source = new ServerSource();
            var interactor = Create(source);
            var raised = new ManualResetEventSlim();
            interactor.GunlensSettingChanged += (_, __) => raised.Set();

            source.RaiseLensChanged(5.1);

            Assert.True(raised.Wait(TimeSpan.FromSeconds(5)));
        }

        private sealed class Platform : IPlatformAccess
        {
            public IDispatcher EventDispatcher { get; set; }
        }

        private sealed class ServerSource : ISource, ISource2_1, IFieldEmissionSource, IFieldEmissionSourceEvents_Event,
            IFieldEmissionSourceAlignments, IFeg1SourceAlignments
        {
            private double _setting;
            public enSourceType Type { get; set; } = enSourceType.enSourceType_FieldEmission;
            public object Gun { get; set; }
            public bool WholeStepsOnly { get; set; }

            public double GunlensSetting
            {
                get => _setting;
                // With WholeStepsOnly, writing 7.5 stores 7.
                set => _setting = WholeStepsOnly ? Math.Floor(value) : value;
            }

            public event IFieldEmissionSourceEvents_OnEmissionMotorLensChangedEventHandler OnEmissionMotorLensChanged;

            public void RaiseLensChanged(double value) => OnEmissionMotorLensChanged?.Invoke(value);
        }

        private sealed class ServerGun : IFieldEmissionGun2, IFieldEmissionGunFocusIndex
        {
            /// <summary>
            /// Focus returns the gun itself, so its focus-index interface is found on the same
            /// object.
            /// </summary>
            public object Focus => this;
            public FegFocusIndex FocusIndex { get; private set; }
            public bool Waited { get; private set; }
            public void StartFocusing(FegFocusIndex focusIndex) => FocusIndex = focusIndex;
            public void WaitForFocused() => Waited = true;
        }
    }
}
