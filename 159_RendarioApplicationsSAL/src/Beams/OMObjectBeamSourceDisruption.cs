/*
 * Reads source disruption event data from the object model and converts between the object model's
 * disruption enum and the application's FibSourceDisruptionType. Both data methods first check
 * availability and throw SALBeamsException when the object is unavailable. They then cast the
 * underlying object to IFibSourceDisruption and copy its out parameters into a
 * FibSourceDisruptionData. The two static converters map the same three pairs in opposite
 * directions and throw SALException for any other value, so a new disruption type must be added to
 * both switches.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Represents the Beam Source Disruption object in the Object Model.
    /// </summary>
    public class OMObjectBeamSourceDisruption : ObjectModelObject
    {
         /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectBeamSourceDisruption" /> class.
        /// </summary>
        /// <param name="sessionInfo">ObjectModel session info</param>
        /// <param name="disruptionObjectName">Name of the object as it appears in the Object Model</param>
        public OMObjectBeamSourceDisruption(ISessionInformation sessionInfo, string disruptionObjectName)
            : base(sessionInfo, disruptionObjectName)
       {
       }

       /// <summary>
       /// Raises the event with the converted type. The handler is copied to a local first, so an
       /// unsubscribe between the null check and the call cannot null it; with no subscribers
       /// nothing happens.
       /// </summary>
       private void HandleFibSourceDisruptionAlert(Rendario.XT.Instrument.gen.enFibSourceDisruptionType disruptionType)
        {
            var handler = fibSourceDisruptionAlert;
            if (handler != null)
            {
                handler(this, new SourceDisruptionAlertEventArgs(ConvertToDisruptionType(disruptionType)));
            }

        }
       
        //events
        private event EventHandler<SourceDisruptionAlertEventArgs> fibSourceDisruptionAlert;

        /// <summary>
        /// Gets data for the most recent disruption event.
        /// </summary>
        /// <returns>Information regarding the most recent source disruption.</returns>
        public FibSourceDisruptionData GetMostRecentDisruptionEventData()
        {
            // Availability is checked before the cast, so an unavailable object throws
            // SALBeamsException with the availability message.
            CheckSourceDisruptionObject();
            // An explicit cast yields null only when OMObject is null; an object lacking the
            // interface throws InvalidCastException here instead.
            var omSourceDisruptionObect = (Rendario.XT.Instrument.gen.IFibSourceDisruption)this.OMObject;
            Rendario.XT.Instrument.gen.enFibSourceDisruptionType disruptionType;
            int timeSinceLastEvent;
            if (omSourceDisruptionObect != null)
            {
                omSourceDisruptionObect.GetMostRecentDisruptionEventData(out disruptionType, out timeSinceLastEvent);
                // The server reports seconds, and TimeSpan(0, 0, 0, s) turns 3725 into 1 hour, 2
                // minutes and 5 seconds.
                return new FibSourceDisruptionData()
                {
                    DisruptionType = ConvertToDisruptionType(disruptionType),
                    TimeSinceLastEvent = new TimeSpan(0, 0, 0, timeSinceLastEvent),
                };
            }
            throw new SALBeamsException("Unable to retrieve IFibSourceDisruption interface.");
        }

        public FibSourceDisruptionData GetLastFibSourceDisruptionDataByType(FibSourceDisruptionType disruptionType)
        {
            CheckSourceDisruptionObject();
            var omSourceDisruptionObect = (Rendario.XT.Instrument.gen.IFibSourceDisruption)this.OMObject;
            string disruptionAlert;
            int lastEventCount, timeSinceLastEvent;
            if (omSourceDisruptionObect != null)
            {
                // The requested type is converted first, so an unknown type throws SALException
                // before the object model is called. The result carries only the requested type
                // and the elapsed time.
                omSourceDisruptionObect.GetDisruptionEventData(ConvertToOMDisruptionType(disruptionType),
                    out disruptionAlert,
                    out timeSinceLastEvent,
                    out lastEventCount);
                return new FibSourceDisruptionData()
                {
                    DisruptionType = disruptionType,
                    TimeSinceLastEvent = new TimeSpan(0, 0, 0, timeSinceLastEvent)
                };
            }

            throw new SALBeamsException("Unable to retrieve IFibSourceDisruption interface.");


        }

        #region private methods

        /// <summary>
        /// IsAvailable comes from the ObjectModelObject base.
        /// </summary>
        private void CheckSourceDisruptionObject()
        {
            if (!this.IsAvailable)
            {
                throw new SALBeamsException("FibSourceDisruption is not available.");
            }
        }


        #endregion

        #region public static methods

        public static Rendario.XT.Instrument.gen.enFibSourceDisruptionType ConvertToOMDisruptionType(FibSourceDisruptionType fibSourceDisruptionType)
        {
            // Maps FemtiSecond, KiloVoltage and Microsecond to their object model values;
            // ConvertToDisruptionType below must stay the exact inverse.
            switch (fibSourceDisruptionType)
            {
                    case FibSourceDisruptionType.FemtiSecond:
                        return Rendario.XT.Instrument.gen.enFibSourceDisruptionType.enDST_Femto;
                    case FibSourceDisruptionType.KiloVoltage:
                        return Rendario.XT.Instrument.gen.enFibSourceDisruptionType.enDST_KV;
                     case FibSourceDisruptionType.Microsecond:
                        return Rendario.XT.Instrument.gen.enFibSourceDisruptionType.enDST_Micro;
                default:
                    throw new SALException(string.Format("No fib source disruption type of '{0}'", fibSourceDisruptionType));

            }
        }

        public static FibSourceDisruptionType ConvertToDisruptionType(Rendario.XT.Instrument.gen.enFibSourceDisruptionType fibSourceDisruptionType)
        {
            switch (fibSourceDisruptionType)
            {
                case Rendario.XT.Instrument.gen.enFibSourceDisruptionType.enDST_Femto:
                    return FibSourceDisruptionType.FemtiSecond;
                case Rendario.XT.Instrument.gen.enFibSourceDisruptionType.enDST_KV:
                    return FibSourceDisruptionType.KiloVoltage;
                case Rendario.XT.Instrument.gen.enFibSourceDisruptionType.enDST_Micro:
                    return FibSourceDisruptionType.Microsecond;
                // Any object model value outside the three known ones throws here, which also
                // makes the event and data methods throw for that value.
                default:
                    throw new SALException(string.Format("No fib source disruption type of '{0}'", fibSourceDisruptionType));
            }
        }
        #endregion


    }
}
