/*
 * Adapts the slicer's XT object-model objects to SAL interfaces. Slicer owns a feed-axis wrapper,
 * a knife-axis wrapper and a boolean replacement-mode parameter, each located by appending a
 * suffix to one object-model name. Each wrapper subscribes to the XT position and state events in
 * its constructor and raises them again as SAL events carrying Length values and converted states.
 * Calls into XT catch COMException and rethrow it as SALException naming the wrapper type.
 * Enablement is the inverse of replacement mode, and XT axis states pass through Slicer.Convert
 * before reaching callers.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using System;
using System.Runtime.InteropServices;
using XtSlicerAxisState = Rendario.XT.Instrument.gen.SlicerAxisState;

namespace Rendario.Applications.SAL.OptionalDevices
{
    [SalLoggerDescriptor(new string[] { "SessionInfo","Optional devices object model name" })]
    internal class Slicer : ISlicer
    {
        // Suffixes joined to the base object-model name; with the base
        // "Instrument.Options.Slicer", the feed resolves to "Instrument.Options.Slicer.Feed".
        public const string slicer_Feed = ".Feed";
        public const string slicer_Knife = ".Knife";
        public const string slicer_EnableReplacementMode = ".EnableReplacementMode";

        SlicerFeedOMWrapper feed;
        SlicerKnifeOMWrapper knife;

        // Replacement mode true means the slicer is disabled. DisableDevice and EnableDevice write
        // this parameter, and IsEnabled reports its inverse.
        ObjectModelParameterBoolean EnableReplacementMode;
        private readonly ActualValueReport<bool, bool> isEnabledReport;

        // device availability
        bool device_isOnObjectModel = false;

        // Builds the members in this order: feed, knife, parameter, report. If any step throws,
        // the later fields stay null and the device is reported unavailable, and the exception
        // does not reach the caller.
        public Slicer(SessionInformation sessionInfo, string objectModelName)
        {
            try
            {
                feed = new SlicerFeedOMWrapper(sessionInfo, objectModelName + slicer_Feed);
                knife = new SlicerKnifeOMWrapper(sessionInfo, objectModelName + slicer_Knife);
                EnableReplacementMode = new ObjectModelParameterBoolean(sessionInfo, objectModelName + slicer_EnableReplacementMode);

                // The report reads the raw replacement-mode value and turns a COMException during
                // that read into SALException. The lambda state => !state negates the value, so
                // replacement mode true corresponds to enabled false. The attach and detach
                // delegates ignore their handler argument and always add or remove
                // EnableReplacementMode_ActualValueChanged.
                isEnabledReport = new ActualValueReport<bool, bool>(
                    () =>
                    {
                        try
                        {
                            return EnableReplacementMode.ActualValue;
                        }
                        catch (COMException e)
                        {
                            throw new SALException($"can't evaluate if slicer is enabled due to COM exception: {GetType().Name}.", e);
                        }
                    },
                    state => !state,
                    handler =>
                        EnableReplacementMode.ActualValueChanged += EnableReplacementMode_ActualValueChanged,
                    handler =>
                        EnableReplacementMode.ActualValueChanged -= EnableReplacementMode_ActualValueChanged
                    );

                // Availability is decided only by the replacement-mode parameter; the feed and
                // knife wrappers count only in that building them must not throw.
                device_isOnObjectModel = EnableReplacementMode.IsAvailable;
            }
            catch (Exception)
            {
                // Every exception type is caught here, not only COMException, so any construction
                // failure leaves the slicer constructed but unavailable.
                device_isOnObjectModel = false;
            }
        }

        // Disabling sets replacement mode to true. Only COMException is wrapped; any other
        // exception from the parameter propagates unchanged.
        public void DisableDevice()
        {
            try
            {
                EnableReplacementMode.ActualValue = true;
            }
            catch (COMException e)
            {
                throw new SALException($"method DisableDevice() failed due to COM exception: {GetType().Name}.", e);
            }
        }

        // Enabling clears replacement mode, so after negation the IsEnabled report reads as
        // enabled.
        public void EnableDevice()
        {
            try
            {
                EnableReplacementMode.ActualValue = false;
            }
            catch (COMException e)
            {
                throw new SALException($"method EnableDevice() failed due to COM exception: {GetType().Name}.", e);
            }
        }

        public IActualValue<bool> IsEnabled => isEnabledReport;

        // Forwards the raw replacement-mode value from the parameter's change event to the report;
        // the value is not inverted here.
        private void EnableReplacementMode_ActualValueChanged(object sender, EventArgs<bool> e)
        {
            isEnabledReport.DataChangedHandler(e.Data);
        }

        // Explicit interface members: the feed and knife wrappers can be reached only through an
        // ISlicer reference, not through the Slicer class type.
        ISlicerFeedAxis ISlicer.Feed => feed;
        ISlicerKnifeAxis ISlicer.Knife => knife;

        // Both axis wrappers use this to turn XT axis states into the SAL enum of the same name.
        // The four known states map one to one, and any other value falls back to Idle, so an
        // unexpected XT state is reported as Idle and does not raise an error.
        public static SlicerAxisState Convert(XtSlicerAxisState st)
        {
            switch (st)
            {
                case XtSlicerAxisState.SlicerAxisStateMoving:
                    return SlicerAxisState.SlicerAxisStateMoving;
                case XtSlicerAxisState.SlicerAxisStateIdle:
                    return SlicerAxisState.SlicerAxisStateIdle;
                case XtSlicerAxisState.SlicerAxisStateHoming:
                    return SlicerAxisState.SlicerAxisStateHoming;
                case XtSlicerAxisState.SlicerAxisStateJogging:
                    return SlicerAxisState.SlicerAxisStateJogging;
                default:
                    return SlicerAxisState.SlicerAxisStateIdle;
            }
        }

        // Fixed at construction; it does not follow later changes in the parameter's availability.
        public bool IsAvailable => device_isOnObjectModel;
    }

    /// <summary>
    /// Wraps the XT feed axis. Each member forwards to xtFeed and passes raw doubles into the
    /// Length or Velocity constructors.
    /// </summary>
    [SalLoggerDescriptor(new string[] { "SessionInfo","Optional devices object model name" })]
    internal class SlicerFeedOMWrapper : ObjectModelObject, ISlicerFeedAxis
    {
        SlicerFeed xtFeed;

        // Fetches the XT feed object and subscribes to both of its events straight away, so events
        // are raised again from construction onward. A failure here propagates and makes the
        // owning Slicer unavailable.
        public SlicerFeedOMWrapper(SessionInformation sessionInfo, string objectModelName) : base(sessionInfo, objectModelName)
        {
            xtFeed = GetOMObject<SlicerFeed>();
            xtFeed.PositionChanged += XtFeedPositionChanged;
            xtFeed.StateChanged += xtFeed_StateChanged;
        }

        public void Home()
        {
            try
            {
                xtFeed.Home();
            }
            catch (COMException e)
            {
                throw new SALException($"method Home() failed due to COM exception: {GetType().Name}.", e);
            }
        }

        public Limits<Velocity> JoggingVelocityLimits
        {
            get
            {
                try
                {
                    // XT returns both bounds through out parameters, and they become the lower and
                    // upper Velocity in that order.
                    xtFeed.VelocityLimits(out double lowerBound, out double upperbBound);
                    return new Limits<Velocity>(new Velocity(lowerBound), new Velocity(upperbBound));
                }
                catch (COMException e)
                {
                    throw new SALException($"method JoggingVelocityLimits failed due to COM exception: {GetType().Name}.", e);
                }
            }
        }

        public void Move(Length position)
        {
            try
            {
                // The Length's raw Value is passed to XT unchanged.
                xtFeed.Move(position.Value);
            }
            catch (COMException e)
            {
                throw new SALException($"method Move(...) failed due to COM exception: {GetType().Name}.", e);
            }
        }

        public Length Position
        {
            get
            {
                try
                {
                    return new Length(xtFeed.Position);
                }
                catch (COMException e)
                {
                    throw new SALException($"method get Position failed due to COM exception: {GetType().Name}.", e);
                }
            }
        }
        public event EventHandler<EventArgs<Length>> positionChanged;

        // Called by XT with a raw double. Copying the delegate first avoids invoking null if the
        // last subscriber leaves between the test and the call.
        private void XtFeedPositionChanged(double position)
        {
            var okydoky = positionChanged;
            if (okydoky != null)
                okydoky(this, new EventArgs<Length>(new Length(position)));
        }

        public event EventHandler<EventArgs<SlicerAxisState>> stateChanged;

        // The XT state runs through Slicer.Convert before the event is raised, so subscribers see
        // Idle for any state that Convert does not list.
        private void xtFeed_StateChanged(XtSlicerAxisState axisState)
        {
            var okydoky = stateChanged;
            if (okydoky != null)
                okydoky(this, new EventArgs<SlicerAxisState>(Slicer.Convert(axisState)));
        }

        public Limits<Length> PositionLimits
        {
            get
            {
                try
                {
                    // Position bounds come back as out parameters and become a Limits<Length>
                    // holding the lower and upper bound.
                    xtFeed.PositionLimits(out double lowerBond, out double upperBound);
                    return new Limits<Length>(new Length(lowerBond), new Length(upperBound));
                }
                catch (COMException e)
                {
                    throw new SALException($"method get PositionLimits failed due to COM exception: {GetType().Name}.", e);
                }
            }
        }

        public void StartJogging(Velocity joggingVelocity)
        {
            try
            {
                // The jogging velocity is forwarded as its raw value; no check against
                // JoggingVelocityLimits is made here before the call.
                xtFeed.StartJogging(joggingVelocity.Value);
            }
            catch (COMException e)
            {
                throw new SALException($"method StartJogging(...) failed due to COM exception: {GetType().Name}.", e);
            }
        }

        public SlicerAxisState State
        {
            get
            {
                try
                {
                    // Reads the current state on demand and converts it with the same mapping that
                    // the stateChanged event uses.
                    return Slicer.Convert(xtFeed.State);
                }
                catch (COMException e)
                {
                    throw new SALException($"method get State failed due to COM exception: {GetType().Name}.", e);
                }
            }
        }

        public void Stop()
        {
            try
            {
                xtFeed.Stop();
            }
            catch (COMException e)
            {
                throw new SALException($"method Stop() failed due to COM exception: {GetType().Name}.", e);
            }
        }
    }

    /// <summary>
    /// Wraps the XT knife axis. It mirrors the feed wrapper and adds moves at a velocity chosen
    /// from the list XT offers.
    /// </summary>
    [SalLoggerDescriptor(new string[] { "SessionInfo", "Optional devices object model name" })]
    internal class SlicerKnifeOMWrapper : ObjectModelObject, ISlicerKnifeAxis
    {
        SlicerKnife xtKnife;

        // As with the feed, the XT object is fetched and both events are subscribed in the
        // constructor.
        public SlicerKnifeOMWrapper(SessionInformation sessionInfo, string objectModelName) : base(sessionInfo, objectModelName)
        {
            xtKnife = GetOMObject<SlicerKnife>();
            xtKnife.PositionChanged += XtKnifePositionChanged;
            xtKnife.StateChanged += xtKnife_StateChanged;
        }

        public void Home()
        {
            try
            {
                xtKnife.Home();
            }
            catch (COMException e)
            {
                throw new SALException($"method Home() failed due to COM exception: {GetType().Name}.", e);
            }
        }

        public Limits<Velocity> JoggingVelocityLimits
        {
            get
            {
                try
                {
                    xtKnife.VelocityLimits(out double lowerBound, out double upperbBound);
                    return new Limits<Velocity>(new Velocity(lowerBound), new Velocity(upperbBound));
                }
                catch (COMException e)
                {
                    throw new SALException($"method JoggingVelocityLimits failed due to COM exception: {GetType().Name}.", e);
                }
            }
        }

        public void Move(Length position)
        {
            try
            {
                // Starts from the knife's DefaultStrategy and sets the velocity type to Default.
                // MoveWithDesiredVelocity starts from the same strategy but sets a custom velocity
                // instead.
                var moveArg = xtKnife.DefaultStrategy;
                moveArg.VelocityType = SlicerKnifeMoveVelocityType.SlicerKnifeMoveVelocityTypeDefault;
                xtKnife.Move(position.Value, moveArg);
            }
            catch (COMException e)
            {
                throw new SALException($"method Move(...) failed due to COM exception: {GetType().Name}.", e);
            }
        }

        public Length Position
        {
            get
            {
                try
                {
                    return new Length(xtKnife.Position);
                }
                catch (COMException e)
                {
                    throw new SALException($"method get Position failed due to COM exception: {GetType().Name}.", e);
                }
            }
        }

        public Limits<Length> PositionLimits
        {
            get
            {
                try
                {
                    xtKnife.PositionLimits(out double lowerBond, out double upperBound);
                    return new Limits<Length>(new Length(lowerBond), new Length(upperBound));
                }
                catch (COMException e)
                {
                    throw new SALException($"method get PositionLimits failed due to COM exception: {GetType().Name}.", e);
                }
            }
        }

        public void StartJogging(Velocity joggingVelocity)
        {
            try
            {
                xtKnife.StartJogging(joggingVelocity.Value);
            }
            catch (COMException e)
            {
                throw new SALException($"method StartJogging(...) failed due to COM exception: {GetType().Name}.", e);
            }
        }

        public SlicerAxisState State
        {
            get
            {
                try
                {
                    return Slicer.Convert(xtKnife.State);
                }
                catch (COMException e)
                {
                    throw new SALException($"method get State failed due to COM exception: {GetType().Name}.", e);
                }
            }
        }

        public void Stop()
        {
            try
            {
                xtKnife.Stop();
            }
            catch (COMException e)
            {
                throw new SALException($"method Stop() failed due to COM exception: {GetType().Name}.", e);
            }
        }

        // Because this getter uses yield return, XT's list is read only when enumeration begins,
        // not when the property is read, and that is also when a COMException becomes
        // SALException. Each new enumeration reads the list again.
        public System.Collections.Generic.IEnumerable<Velocity> AvailableVelocitiesForMove
        {
            get
            {
                SlicerKnifeMoveVelocity[] velocities;
                try
                {
                    velocities = xtKnife.AvailableMoveVelocities;
                }
                catch (COMException e)
                {
                    throw new SALException($"method get AvailableVelocitiesForMove failed due to COM exception: {GetType().Name}.", e);
                }
                foreach (var v in velocities)
                    yield return new Velocity(v.Value);
            }
        }

        // Compares the requested velocity with each offered velocity by absolute difference, with
        // a tolerance of 1e-6, and returns the ID of the first match. For example, with offered
        // values 2.0 and 5.0, a request of 2.0000004 matches 2.0 and returns its ID. A request of
        // 2.00001 matches nothing and yields false with an ID of -1.
        bool TryGetIndexOfVelocity(Velocity velocity, out int velocityID)
        {
            SlicerKnifeMoveVelocity[] velocities;
            try
            {
                velocities = xtKnife.AvailableMoveVelocities;
            }
            catch (COMException e)
            {
                throw new SALException($"method get AvailableVelocitiesForMove failed due to COM exception: {GetType().Name}.", e);
            }

            foreach(var v in velocities)
            {
                if (Math.Abs(v.Value - velocity.Value) < 1e-6)
                {
                    velocityID = v.ID;
                    return true;
                }
            }

            velocityID = -1;
            return false;
        }

        // The velocity lookup runs before the try block. An unsupported velocity therefore raises
        // its own SALException without wrapping, and a failure to read the list raises
        // SALException before any move is sent.
        public void MoveWithDesiredVelocity(Length position, Velocity velocity)
        {
            if(!TryGetIndexOfVelocity(velocity, out int id))
                throw new SALException("Given velocity can't be used, probably not supported by XT platform. Try enumerate AvailableVelocitiesForMove");

            try
            {
                // Uses the default strategy with the velocity type switched to Custom and the
                // matched ID set, so the move uses the chosen listed velocity.
                var moveArg = xtKnife.DefaultStrategy;
                moveArg.VelocityType = SlicerKnifeMoveVelocityType.SlicerKnifeMoveVelocityTypeCustom;
                moveArg.CustomVelocityId = id;

                xtKnife.Move(position.Value, moveArg);
            }
            catch (COMException e)
            {
                throw new SALException($"method MoveWithDesiredVelocity(...,...) failed due to COM exception: {GetType().Name}.", e);
            }
        }

        public event EventHandler<EventArgs<Length>> positionChanged;
        // Raises XT knife position updates again as Length, with this wrapper as the sender.
        private void XtKnifePositionChanged(double position)
        {
            var okydoky = positionChanged;
            if (okydoky != null)
                okydoky(this, new EventArgs<Length>(new Length(position)));
        }

        public event EventHandler<EventArgs<SlicerAxisState>> stateChanged;
        // Knife states pass through Slicer.Convert, the same mapping that the State property uses.
        private void xtKnife_StateChanged(XtSlicerAxisState axisState)
        {
            var okydoky = stateChanged;
            if (okydoky != null)
                okydoky(this, new EventArgs<SlicerAxisState>(Slicer.Convert(axisState)));
        }
    }
}
