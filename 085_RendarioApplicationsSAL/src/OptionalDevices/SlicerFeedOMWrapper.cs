using System;
using System.Runtime.InteropServices;

using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.OptionalDevices
{
    using XT = Rendario.XT.Instrument.gen;

    /// <summary>
    /// Access to the Slicer Axis functionalities.
    /// </summary>
    internal class SlicerFeedOMWrapper : ObjectModelObject, ISlicerFeedAxis
    {
        XT.SlicerFeed xtFeed;
        public SlicerFeedOMWrapper(SessionInformation sessionInfo, string objectModelName) : base(sessionInfo, objectModelName)
        {
            // The typed object-model feed is fetched once and reused by every member.
            xtFeed = GetOMObject<XT.SlicerFeed>();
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
                throw new SALException(
                    string.Format("method Home() failed due to COM exception: {0}.", GetType().Name), e);
            }
        }

        public Limits<Velocity> JoggingVelocityLimits
        {
            get
            {
                try
                {
                    // The raw limits are wrapped in Velocity without any unit conversion.
                    xtFeed.VelocityLimits(out double joggingMinVelocity, out double joggingMaxVelocity);
                    return new Limits<Velocity>(
                        new Velocity(joggingMinVelocity), 
                        new Velocity(joggingMaxVelocity));
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("method JoggingVelocityLimits failed due to COM exception: {0}.", GetType().Name), e);
                }

            }
        }

        /*CMDOCU<
        FunctionName:                          Move
        FunctionDescription:                   Moves to the specified position.
        ReturnType:                            void
        ReturnDescription:                     n/a
        ParameterDescriptions[<<ParamCount>>]: The absolute position where the device should move.
        ParameterTypes[<<ParamCount>>]:        double
        ParameterNames[<<ParamCount>>]:        position
        PropertyName:                          n/a
        PropertySetDescription:                n/a
        CMDOCU>*/
        public void Move(Length position)
        {
          
            try
            {
                // Only the raw numeric value is passed on, so the Length must already be in the
                // unit the object model expects.
                xtFeed.Move(position.Value);
            }
            catch (COMException e)
            {
                throw new SALException(
                    string.Format("method Move(...) failed due to COM exception: {0}.", GetType().Name), e);
            }
        }

        public Length Position
        {
            get
            {
                try
                {
                    // Every read queries the hardware, and a COM failure becomes a SALException.
                    return new Length(xtFeed.Position);
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("method get Position failed due to COM exception: {0}.", GetType().Name), e);
                }
            }
        }

        /*CMDOCU<
            EventName:                EventTaskDescription_Standard
            EventDescription:         positionChanged [1 optional event(s), all events see below] Occurs when the value of the Position property has changed.
            CMDOCU>*/
        public event EventHandler<EventArgs<Length>> positionChanged;

        /// <summary>
        /// This callback raises positionChanged with the raw value wrapped as a Length. The
        /// null-conditional call means it does nothing when there are no subscribers.
        /// </summary>
        private void XtFeedPositionChanged(double position)
        {
            positionChanged?.Invoke(this, 
                new EventArgs<Length>(new Length(position)));
        }

        /*CMDOCU<
            EventName:                EventTaskDescription_Standard
            EventDescription:         stateChanged [1 optional event(s), all events see below] Occurs when the state of the device has been changed.
            CMDOCU>*/
        public event EventHandler<EventArgs<SlicerAxisState>> stateChanged;

        /// <summary>
        /// This callback converts the object-model state using the shared mapping, so unknown
        /// states arrive as NotHomed.
        /// </summary>
        void xtFeed_StateChanged(XT.SlicerAxisState axisState)
        {
            stateChanged?.Invoke(this,
                new EventArgs<SlicerAxisState>(Slicer.Convert(axisState)));
        }

        public Limits<Length> PositionLimits
        {
            get
            {
                try
                {
                    // Both bounds come from a single call, so min and max are read together and
                    // are not mixed between two separate reads.
                    xtFeed.PositionLimits(out double minPosition, out double maxPosition);
                    return new Limits<Length>(
                        new Length(minPosition), 
                        new Length(maxPosition));
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("method get PositionLimits failed due to COM exception: {0}.", GetType().Name), e);
                }
            }
        }

        /*CMDOCU<
            FunctionName:                          StartJogging
            FunctionDescription:                   Starts the axis moving with a specific velocity.
            ReturnType:                            void
            ReturnDescription:                     n/a
            ParameterDescriptions[<<ParamCount>>]: The relative velocity on the axis.
            ParameterTypes[<<ParamCount>>]:        double
            ParameterNames[<<ParamCount>>]:        joggingVelocity
            PropertyName:                          n/a
            PropertySetDescription:                n/a
        CMDOCU>*/
        public void StartJogging(Velocity joggingVelocity)
        {
            try
            {
                // Jogging continues until Stop is called or the axis stops on its own. This method
                // only starts it.
                xtFeed.StartJogging(joggingVelocity.Value);
            }
            catch (COMException e)
            {
                throw new SALException(
                    string.Format("method StartJogging(...) failed due to COM exception: {0}.", GetType().Name), e);
            }
        }

        public SlicerAxisState State
        {
            get
            {
                try
                {
                    // The state passes through the same conversion as the state-change callback,
                    // so polling and events report the same values.
                    return Slicer.Convert(xtFeed.State);
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("method get State failed due to COM exception: {0}.", GetType().Name), e);
                }
            }
        }

        /*CMDOCU<
            FunctionName:                          Stop
            FunctionDescription:                   Stops the axis.
            ReturnType:                            void
            ReturnDescription:                     n/a
            ParameterDescriptions[<<ParamCount>>]: n/a
            ParameterTypes[<<ParamCount>>]:        n/a
            ParameterNames[<<ParamCount>>]:        n/a
            PropertyName:                          n/a
            PropertySetDescription:                n/a
        CMDOCU>*/
        public void Stop()
        {
            try
            {
                // A COM failure while stopping is rethrown as a SALException, so callers must
                // handle it even when they are stopping the axis.
                xtFeed.Stop();
            }
            catch (COMException e)
            {
                throw new SALException(
                    string.Format("method Stop() failed due to COM exception: {0}.", GetType().Name), e);
            }
        }
    }
}
