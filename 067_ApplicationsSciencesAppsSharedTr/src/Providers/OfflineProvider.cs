/*
 * Simulates a traffic-light readiness provider without hardware. It builds a Microscope tree of
 * subsystems, components and subcomponents from the offline-mode settings, or from built-in stub
 * data when none are configured, and reports node states through Events. Tree reads and writes run
 * on the Dispatcher at Render priority, except in RecoveryCanTakeLongTimeAsync. Reset and recovery
 * look up nodes in System, so they expect the tree FetchSystemAsync builds. Recovery waits a
 * configured delay, then walks the tree, moving nodes to Recovering and then Ready. Suspended
 * mutes events sent through OnStateChanged, and ResumeAsync replays the whole tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Resources;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Providers
{
    public sealed partial class OfflineProvider : TrafficLightProviderBase
    {
        /// <summary>
        /// Serves as this provider's identity in the base constructor and as the ProviderId of the
        /// System built in FetchSystemAsync, so system-level events carry this value.
        /// </summary>
        public const string ProviderId = "Offline";

        /// <summary>
        /// Passes ProviderId for both identifying base arguments; the dispatcher given here is the
        /// one the tree work in this class is marshalled to.
        /// </summary>
        public OfflineProvider(IDispatcher dispatcher)
            : base(dispatcher, ProviderId, ProviderId)
        {
        }

        /// <summary>
        /// Puts each live node back to the configured or stub defaults, synchronously on the
        /// dispatcher. The defaults are built fresh on each call and matched to live nodes, so the
        /// live objects stay in place and only their state, messages and duration are updated.
        /// </summary>
        public void Reset()
        {
            Dispatcher.Invoke(() =>
            {
                // These freshly built objects only supply values; the loops below copy those
                // values into the existing nodes of System.
                var subSystems = GetConfiguredOrDefaultSubSystemCollection("Microscope");
                foreach (var defaultSubSystem in subSystems)
                {
                    foreach (var defaultComponent in defaultSubSystem.Components)
                    {
                        foreach (var defaultSubComponent in defaultComponent.SubComponents)
                        {
                            // A live subcomponent is matched by provider, owning component name
                            // and its own name. First throws InvalidOperationException if System
                            // has no such node, so System must already hold a tree built from the
                            // same defaults.
                            var currentSubComponent = System.SubSystems
                                .SelectMany(x => x.Components)
                                .SelectMany(x => x.SubComponents)
                                .First(x => x.ProviderId == defaultSubComponent.ProviderId &&
                                            x.ComponentName == defaultComponent.Name && x.Name == defaultSubComponent.Name);

                            // An event goes out only when Update returns true, and OnStateChanged
                            // stays silent while Suspended.
                            if (currentSubComponent.Update(defaultSubComponent.State, defaultSubComponent.Messages,
                                defaultSubComponent.EstimatedDuration))
                            {
                                OnStateChanged(currentSubComponent.ComponentName, currentSubComponent);
                            }
                        }

                        // The component is updated after all its subcomponents, and the subsystem
                        // after all its components, so listeners see changes from the leaves
                        // upward.
                        var currentComponent = System.SubSystems
                            .SelectMany(x => x.Components)
                            .First(x => x.ProviderId == defaultComponent.ProviderId && x.SubSystemName == defaultSubSystem.Name &&
                                        x.Name == defaultComponent.Name);
                        if (currentComponent.Update(defaultComponent.State, defaultComponent.Messages, defaultComponent.EstimatedDuration))
                        {
                            OnStateChanged(currentComponent.SubSystemName, currentComponent);
                        }
                    }

                    var currentSubSystem = System.SubSystems
                        .First(x => x.ProviderId == defaultSubSystem.ProviderId && x.Name == defaultSubSystem.Name);
                    if (currentSubSystem.Update(defaultSubSystem.State, defaultSubSystem.Messages, defaultSubSystem.EstimatedDuration))
                    {
                        OnStateChanged(currentSubSystem.SystemName, currentSubSystem);
                    }
                }

                // The root state is combined from the freshly built default subsystems rather than
                // by re-reading System.SubSystems, and the root duration is always set to zero.
                var systemState = CalculateSystemState(subSystems);
                if (System.Update(systemState, GetSystemMessages(systemState), TimeSpan.Zero))
                {
                    OnStateChanged(string.Empty, System);
                }
            }, DispatcherPriority.Render);
        }

        /// <summary>
        /// An offline source fails its connection check only once the provider is disposed; posting
        /// the check orders it with the other dispatcher work.
        /// </summary>
        protected override Task<Result> CheckConnectionAsync()
        {
            return Dispatcher.PostAsync(() =>
            {
                if (IsDisposed)
                {
                    // Constants.Disposed is the failure message used by each disposal check in
                    // this provider.
                    return Result.Failed(Constants.Disposed);
                }

                return Result.Ok();
            }, DispatcherPriority.Render);
        }

        /// <summary>
        /// Builds System only while it still equals TrafficLightSystem.Empty; every later call, and
        /// any call after disposal, returns the current System unchanged.
        /// </summary>
        protected override Task<TrafficLightSystem> FetchSystemAsync()
        {
            return Dispatcher.PostAsync(() =>
            {
                if (IsDisposed || System != TrafficLightSystem.Empty)
                {
                    return System;
                }

                var subSystems = GetConfiguredOrDefaultSubSystemCollection("Microscope");

                var systemState = CalculateSystemState(subSystems);
                // The root gets the name "Microscope", ProviderId, the combined state, the
                // single-entry message array from GetSystemMessages and a zero duration.
                System = new TrafficLightSystem(ProviderId, "Microscope", systemState,
                    GetSystemMessages(systemState), subSystems, TimeSpan.Zero);
                return System;
            }, DispatcherPriority.Render);
        }

        /// <summary>
        /// Returns Ok as soon as the delayed recovery is scheduled, not when it finishes; callers
        /// watch for completion through RecoverTask.
        /// </summary>
        protected override Task<Result> StartRecoverAsync(TimeSpan? timeout)
        {
            return Dispatcher.PostAsync(() =>
            {
                if (IsDisposed)
                {
                    return Result.Failed(Constants.Disposed);
                }

                // FixDelayInSeconds sets the wait before recovery starts; for example, 5 gives
                // TimeSpan.FromSeconds(5). Task.Delay rejects negative spans other than -1 ms, so
                // the setting is expected to be zero or more.
                var offLineMode = Settings.TrafficLightSettings.Settings.OfflineMode;
                var delayInSeconds = offLineMode.FixDelayInSeconds;

                // ContinueWith yields a task that wraps the posted Task<Result>, and Unwrap
                // flattens it, so InternalRecoverTask completes with MakeEverythingGreen's own
                // Result. The continuation posts back to the dispatcher so the tree is changed on
                // that thread. Each call replaces any previously stored task.
                InternalRecoverTask = Task.Delay(TimeSpan.FromSeconds(delayInSeconds))
                    .ContinueWith(_ => Dispatcher.PostAsync(() =>
                                           {
                                               // Disposal is checked again because it can happen
                                               // during the delay.
                                               if (IsDisposed)
                                               {
                                                   return Result.Failed(Constants.Disposed);
                                               }

                                               return MakeEverythingGreen();
                                           }, DispatcherPriority.Render)).Unwrap();

                return Result.Ok();

            }, DispatcherPriority.Render);
        }

        /// <summary>
        /// Only sets the flag, after which OnStateChanged drops its events until ResumeAsync.
        /// Events raised directly through Events in MakeEverythingGreen are not affected.
        /// </summary>
        protected override Task SuspendAsync()
        {
            return Dispatcher.PostAsync(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                Suspended = true;

            }, DispatcherPriority.Render);
        }

        /// <summary>
        /// Does nothing unless the provider is currently suspended. Otherwise it clears the flag,
        /// and Refresh re-emits every node so listeners catch up on changes made while muted.
        /// </summary>
        protected override Task ResumeAsync()
        {
            return Dispatcher.PostAsync(() =>
            {
                if (IsDisposed || !Suspended) return;

                Suspended = false;
                Refresh();

            }, DispatcherPriority.Render);
        }

        /// <summary>
        /// Runs on the calling thread without the dispatcher and returns an already completed task.
        /// It is true only when the system state needs recovery and at least one subsystem reports
        /// RecoveryCanTakeLongTime.
        /// </summary>
        protected override Task<bool> RecoveryCanTakeLongTimeAsync()
        {
            return Task.FromResult(System.State.NeedsRecovery() &&
                                   System.SubSystems.Any(x => x.RecoveryCanTakeLongTime));
        }

        /// <summary>
        /// Configuration wins whenever it defines at least one subsystem; only an empty configured
        /// collection falls back to the stub tree.
        /// </summary>
        private static TrafficLightSubSystem[] GetConfiguredOrDefaultSubSystemCollection(string systemName)
        {
            var subSystemCollection = GetSubSystemCollection(systemName);
            if (subSystemCollection.Length == 0)
            {
                subSystemCollection = StubOfflineSubsystemValues(systemName);
            }

            return subSystemCollection;
        }

        /// <summary>
        /// Builds four fixed subsystems in a set order: a vacuum subsystem, two subsystems without
        /// components (one Ready, one Unknown) and a tool-readiness tree.
        /// </summary>
        private static TrafficLightSubSystem[] StubOfflineSubsystemValues(string systemName)
        {
            var subSystemList = new[]
                                  {
                                      CreateASCVacuumSubSystem(systemName, "Vacuum"),
                                      CreateOtherASCSubSystem(systemName, "Subsystem1", TrafficLightState.Ready,
                                                              new[]
                                                                  {
                                                                      "Subsystem1 is ready"
                                                                  }),
                                      CreateOtherASCSubSystem(systemName, "Other Subsystem 2", TrafficLightState.Unknown,
                                                              new[]
                                                                  {
                                                                      "Subsystem 2 unknown."
                                                                  })
                                      ,
                                      CreateToolReadinessSubSystem(systemName, "User Alignments")
                                  };

            return subSystemList;
        }

        /// <summary>
        /// The subsystem is NotReady with two messages even though both its components are Ready,
        /// because its state is set directly rather than derived from them. Both flags are false
        /// and the duration is zero.
        /// </summary>
        private static TrafficLightSubSystem CreateASCVacuumSubSystem(string systemName, string subSystemName)
        {
            var components = new[]
                                 {
                                     new TrafficLightComponent("ASCTrafficLight", subSystemName, "Column Valves",
                                                               TrafficLightState.Ready, Array.Empty<string>(),
                                                               Enumerable.Empty<TrafficLightSubComponent>(), TimeSpan.Zero),
                                     new TrafficLightComponent("ASCTrafficLight", subSystemName, "Pressure", TrafficLightState.Ready,
                                                               Array.Empty<string>(), Enumerable.Empty<TrafficLightSubComponent>(),
                                                               TimeSpan.Zero)
                                 };

            return new TrafficLightSubSystem("ASCTrafficLight", systemName, subSystemName, TrafficLightState.NotReady,
                                             new[]
                                                 {
                                                     "Pressure is too high"
                                                     ,
                                                     "Column valves are not opened"
                                                 }, components, false, false, TimeSpan.Zero);
        }

        /// <summary>
        /// Creates a subsystem with no components from the caller's state and messages, with false
        /// for both flags and a zero duration.
        /// </summary>
        private static TrafficLightSubSystem CreateOtherASCSubSystem(string systemName, string subSystemName, TrafficLightState state, string[] messages)
        {
            return new TrafficLightSubSystem("ASCTrafficLight", systemName, subSystemName, state, messages,
                Array.Empty<TrafficLightComponent>(), false, false, TimeSpan.Zero);
        }

        /// <summary>
        /// This is the only stub subsystem built with both flags true and a 100.5-minute estimated
        /// duration. Its four components hold 1, 4, 6 and 4 subcomponents, and five of those are
        /// NotReady: each C2 Aperture, plus Gun Tilt and the Hole/Eucentric Beam Center. A recovery
        /// that moves all five to Recovering therefore sleeps about ten seconds in total.
        /// </summary>
        private static TrafficLightSubSystem CreateToolReadinessSubSystem(string systemName, string subSystemName)
        {
            return new TrafficLightSubSystem("ToolReadiness", systemName, subSystemName, TrafficLightState.RestrictedUse,
                                                new[]
                                                    {
                                                        "Perform Alignments"
                                                    },
                                                new[]
                                                    {
                                                        new TrafficLightComponent("ToolReadiness", subSystemName, "Preparation",
                                                                                    TrafficLightState.Ready, Array.Empty<string>(),
                                                                                    new[]
                                                                                        {
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Preparation",
                                                                                                "Beam Center",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero)
                                                                                        },
                                                                                    TimeSpan.Zero),
                                                        new TrafficLightComponent("ToolReadiness", subSystemName, "Hole/Eucentric (HM μP)",
                                                                                    TrafficLightState.RestrictedUse,
                                                                                    Array.Empty<string>(),
                                                                                    new[]
                                                                                        {
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Hole/Eucentric (HM μP)",
                                                                                                "HM Precondition",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Hole/Eucentric (HM μP)",
                                                                                                "C2 Aperture",
                                                                                                TrafficLightState.NotReady,
                                                                                                new[]{"Expired, alignments is recommended." }, TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Hole/Eucentric (HM μP)",
                                                                                                "Gun Tilt",
                                                                                                TrafficLightState.NotReady,
                                                                                                Array.Empty<string>(), TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Hole/Eucentric (HM μP)",
                                                                                                "Beam Center",
                                                                                                TrafficLightState.NotReady,
                                                                                                Array.Empty<string>(), TimeSpan.Zero)
                                                                                        },
                                                                                    TimeSpan.Zero),
                                                        new TrafficLightComponent("ToolReadiness", subSystemName, "Data Acquisition (HM μP)",
                                                                                    TrafficLightState.NotReady,
                                                                                    Array.Empty<string>(),
                                                                                    new[]
                                                                                        {
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Data Acquisition (HM μP)",
                                                                                                "HM Precondition",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Data Acquisition (HM μP)",
                                                                                                "Find Beam",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Data Acquisition (HM μP)",
                                                                                                "C2 Aperture",
                                                                                                TrafficLightState.NotReady,
                                                                                                Array.Empty<string>(), TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Data Acquisition (HM μP)",
                                                                                                "Beam Astigmatism",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Data Acquisition (HM μP)",
                                                                                                "Beam Tilt Pivot Points",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Data Acquisition (HM μP)",
                                                                                                "Rotation Center on Beam",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero)
                                                                                        },
                                                                                    TimeSpan.Zero),
                                                        new TrafficLightComponent("ToolReadiness", subSystemName, "Atlas/GridSquare (LM)",
                                                                                    TrafficLightState.NotReady,
                                                                                    Array.Empty<string>(),
                                                                                    new[]
                                                                                        {
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Atlas/GridSquare (LM)",
                                                                                                "LM Precondition",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Atlas/GridSquare (LM)",
                                                                                                "Find Beam",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Atlas/GridSquare (LM)",
                                                                                                "C2 Aperture",
                                                                                                TrafficLightState.NotReady,
                                                                                                Array.Empty<string>(), TimeSpan.Zero),
                                                                                            new TrafficLightSubComponent(
                                                                                                "ToolReadiness", "Atlas/GridSquare (LM)",
                                                                                                "Beam Center",
                                                                                                TrafficLightState.Ready, Array.Empty<string>(),
                                                                                                TimeSpan.Zero)
                                                                                        },
                                                                                    TimeSpan.Zero)
                                                    }, true, true, TimeSpan.FromMinutes(100.5));
        }

        /// <summary>
        /// Maps each configured subsystem element to a node under systemName. A Message value is
        /// split on ';', so "Low;Check pump" becomes two messages, and a null or empty value gives
        /// none. Every configured subsystem gets false for both flags and a 40.5-minute duration.
        /// </summary>
        private static TrafficLightSubSystem[] GetSubSystemCollection(string systemName)
        {
            // ToArray builds the nodes once, so repeated passes over the result see the same
            // objects instead of new ones built on each enumeration.
            var subSystemCollection = Settings.TrafficLightSettings.Settings.OfflineMode.SubSystems.Cast<TrafficLightSubSystemElement>()
                .Select(x => new TrafficLightSubSystem(x.Provider, systemName, x.Name, ParseStateFromConfig(x.State),
                                                        !string.IsNullOrEmpty(x.Message)
                                                            ? x.Message.Split(new char[] { ';' })
                                                            : Array.Empty<string>(),
                                                        GetComponentsCollection(x), false, false, TimeSpan.FromMinutes(40.5))).ToArray();

            return subSystemCollection;
        }

        /// <summary>
        /// A component takes its parent name from the subsystem element and always gets a zero
        /// duration; messages are split on ';' as for subsystems.
        /// </summary>
        private static IEnumerable<TrafficLightComponent> GetComponentsCollection(TrafficLightSubSystemElement trafficLightSubSystem)
        {
            // Materialising here means every holder of this sequence enumerates the same component
            // objects rather than new ones on each pass, which Reset relies on when it walks
            // Components.
            var components = trafficLightSubSystem.Components.Cast<TrafficLightComponentElement>()
                .Select(x => new TrafficLightComponent(x.Provider, trafficLightSubSystem.Name, x.Name, ParseStateFromConfig(x.State),
                                                        !string.IsNullOrEmpty(x.Message)
                                                            ? x.Message.Split(new char[] { ';' })
                                                            : Array.Empty<string>(), GetSubComponentsCollection(x), TimeSpan.Zero)).ToArray();
            return components;
        }

        /// <summary>
        /// A subcomponent takes its parent name from the component element and always gets a zero
        /// duration; messages are split on ';' in the same way.
        /// </summary>
        private static IEnumerable<TrafficLightSubComponent> GetSubComponentsCollection(TrafficLightComponentElement trafficLightComponent)
        {
            var subComponents = trafficLightComponent.SubComponents.Cast<TrafficLightSubComponentElement>()
                .Select(x => new TrafficLightSubComponent(x.Provider, trafficLightComponent.Name, x.Name, ParseStateFromConfig(x.State),
                                                            !string.IsNullOrEmpty(x.Message) ? x.Message.Split(new char[] { ';' }) : Array.Empty<string>(), TimeSpan.Zero)).ToArray();
            return subComponents;
        }

        /// <summary>
        /// The combining rule lives in CombineStates, and this method only projects each
        /// subsystem's state. Reset and FetchSystemAsync both use it, so they derive the root state
        /// the same way.
        /// </summary>
        private static TrafficLightState CalculateSystemState(IEnumerable<TrafficLightSubSystem> subSystemCollection)
        {
            return subSystemCollection.Select(x => x.State).CombineStates();
        }

        /// <summary>
        /// Always returns exactly one element: the localized service-not-available text when the
        /// state is Unknown, and string.Empty otherwise.
        /// </summary>
        private static string[] GetSystemMessages(TrafficLightState systemState)
        {
            return new[] { systemState == TrafficLightState.Unknown ? Strings.string_TrafficLightServiceNotAvailable : string.Empty };
        }

        /// <summary>
        /// Whenever ToEnum yields null, the state becomes Unknown.
        /// </summary>
        private static TrafficLightState ParseStateFromConfig(string value)
        {
            return value.ToEnum<TrafficLightState>() ?? TrafficLightState.Unknown;
        }

        /// <summary>
        /// Runs on the dispatcher thread, posted from StartRecoverAsync. It walks the subsystems in
        /// order, moves each node to Recovering and then Ready, and raises events directly through
        /// Events, so Suspended does not mute them. Afterwards the root is recombined from the live
        /// subsystems and Refresh re-emits the whole tree. It returns Failed("Aborted") if
        /// IsStopping is set at the end, and Ok otherwise.
        /// </summary>
        private Result MakeEverythingGreen()
        {
            foreach (var subSystem in System.SubSystems)
            {
                // When stopping, subsystems whose recovery can be stopped are skipped. The same
                // test is repeated at each nested level, where IsStopping is read again, so a stop
                // seen midway skips the remaining children of such a subsystem.
                if (IsStopping && subSystem.RecoveryCanBeStopped) continue;

                // The subsystem keeps its own estimated duration while Recovering, and the event
                // is raised only if Update returns true.
                if (subSystem.Update(TrafficLightState.Recovering, Array.Empty<string>(), subSystem.EstimatedDuration))
                {
                    Events.RaiseSubSystemStateChanged(subSystem.ProviderId, subSystem.SystemName, subSystem.Name, subSystem.State,
                        Array.Empty<string>(), subSystem.EstimatedDuration);
                }

                foreach (var component in subSystem.Components)
                {
                    if (IsStopping && subSystem.RecoveryCanBeStopped) continue;

                    // While Recovering, components get a fixed estimate of new TimeSpan(0, 1, 1),
                    // which is 61 seconds. The event passes the literal Recovering state and the
                    // component's EstimatedDuration as read after the update.
                    if (component.Update(TrafficLightState.Recovering, Array.Empty<string>(), new TimeSpan(0, 1, 1)))
                    {
                        Events.RaiseComponentStateChanged(component.ProviderId, component.SubSystemName, component.Name,
                            TrafficLightState.Recovering, Array.Empty<string>(), component.EstimatedDuration);
                    }

                    foreach (var subComponent in component.SubComponents)
                    {
                        if (IsStopping && subSystem.RecoveryCanBeStopped) continue;

                        // Only NotReady subcomponents pass through Recovering; all others go
                        // straight to Ready below.
                        if (subComponent.State == TrafficLightState.NotReady)
                        {
                            if (subComponent.Update(TrafficLightState.Recovering, Array.Empty<string>(), TimeSpan.Zero))
                            {
                                Events.RaiseSubComponentStateChanged(subComponent.ProviderId, subComponent.ComponentName,
                                    subComponent.Name, TrafficLightState.Recovering, Array.Empty<string>(),
                                    subComponent.EstimatedDuration);
                                // Blocks the dispatcher thread for two seconds for each
                                // subcomponent whose change to Recovering returned true, and the
                                // dispatcher runs no other work meanwhile.
                                Thread.Sleep(TimeSpan.FromSeconds(2));
                            }
                        }

                        // Every visited subcomponent ends Ready, and its Ready event is raised
                        // whatever Update returned, so listeners get a Ready event even for
                        // subcomponents that were already Ready.
                        subComponent.Update(TrafficLightState.Ready, Array.Empty<string>(), TimeSpan.Zero);
                        Events.RaiseSubComponentStateChanged(subComponent.ProviderId, subComponent.ComponentName, subComponent.Name,
                            TrafficLightState.Ready, Array.Empty<string>(), subComponent.EstimatedDuration);
                    }

                    // While stopping, the component keeps its Recovering state, yet the Ready
                    // event below is still raised for it.
                    if (!IsStopping)
                    {
                        component.Update(TrafficLightState.Ready, Array.Empty<string>(), TimeSpan.Zero);
                    }

                    Events.RaiseComponentStateChanged(component.ProviderId, component.SubSystemName, component.Name, TrafficLightState.Ready,
                        Array.Empty<string>(), component.EstimatedDuration);
                }

                // A subsystem becomes Ready only when not stopping; otherwise it keeps its current
                // state and counts that way in the combined root state.
                if (!IsStopping)
                {
                    if (subSystem.Update(TrafficLightState.Ready, Array.Empty<string>(), subSystem.EstimatedDuration))
                    {
                        Events.RaiseSubSystemStateChanged(subSystem.ProviderId, subSystem.SystemName, subSystem.Name, subSystem.State,
                            Array.Empty<string>(), subSystem.EstimatedDuration);
                    }
                }
            }

            // The root state is recombined from the live subsystems after the walk, its messages
            // are all subsystem messages joined in order, and its duration is set to zero. No root
            // event is raised here; Refresh emits it.
            var state = System.SubSystems.Select(x => x.State).CombineStates();
            var messages = System.SubSystems.SelectMany(x => x.Messages).ToArray();
            System.Update(state, messages, TimeSpan.Zero);

            // Refresh sends every event through OnStateChanged, so this final pass emits nothing
            // while Suspended.
            Refresh();

            if (IsStopping)
            {
                return Result.Failed("Aborted");
            }

            return Result.Ok();
        }

        /// <summary>
        /// Emits the current state of every node from the top down: each subsystem, then each of
        /// its components followed by that component's subcomponents, and the root last. Each event
        /// names the node's parent, and the root's parent is string.Empty.
        /// </summary>
        private void Refresh()
        {
            foreach (var subSystem in System.SubSystems)
            {
                OnStateChanged(subSystem.SystemName, subSystem);
                foreach (var component in subSystem.Components)
                {
                    OnStateChanged(component.SubSystemName, component);
                    foreach (var subComponent in component.SubComponents)
                    {
                        OnStateChanged(subComponent.ComponentName, subComponent);
                    }
                }
            }

            OnStateChanged(string.Empty, System);
        }

        private void OnStateChanged(string parent, TrafficLightNode node)
        {
            // Every event routed through this method is dropped while Suspended; ResumeAsync calls
            // Refresh to make up for them.
            if (Suspended) return;

            // Type cases are tested in order and the first match wins; a node of any other type
            // raises nothing. The parent argument is ignored for the system, whose event has no
            // parent slot.
            switch (node)
            {
                case TrafficLightSubComponent _:
                    Events.RaiseSubComponentStateChanged(node.ProviderId, parent, node.Name, node.State, node.Messages, node.EstimatedDuration);
                    break;

                case TrafficLightComponent _:
                    Events.RaiseComponentStateChanged(node.ProviderId, parent, node.Name, node.State, node.Messages, node.EstimatedDuration);
                    break;

                case TrafficLightSubSystem _:
                    Events.RaiseSubSystemStateChanged(node.ProviderId, parent, node.Name, node.State, node.Messages, node.EstimatedDuration);
                    break;

                case TrafficLightSystem _:
                    Events.RaiseSystemStateChanged(node.ProviderId, node.Name, node.State, node.Messages, node.EstimatedDuration);
                    break;
            }
        }

        /// <summary>
        /// Stays null until StartRecoverAsync first runs; after that it holds the most recently
        /// scheduled recovery.
        /// </summary>
        private Task<Result> InternalRecoverTask { get; set; } = null;

        /// <summary>
        /// Exposes the latest recovery, or an already completed result task when none has started,
        /// so callers always have something to await.
        /// </summary>
        protected override Task<Result> RecoverTask => InternalRecoverTask ?? Constants.CompletedResultTask;
    }
}
