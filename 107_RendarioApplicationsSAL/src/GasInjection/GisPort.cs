using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System.Collections.Generic;
using System.Threading;
using Rendario.Common.Types;
using Rendario.Common.Metadata;
using Rendario;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// GIS port
    /// </summary>
    internal abstract class GisPort : IGisPort
    {
        /// <summary>
        /// Suffix for the heater object name; the constructor formats it as "{0}.{1}" with a null
        /// first argument, which gives ".Heater".
        /// </summary>
        private const string gisHeaterObjectModelName = "Heater";

        private GisHeater gisHeater;

        private string gasType = string.Empty;
        /// <summary>
        /// -1 until the constructor stores the object model port number.
        /// </summary>
        protected int port = -1;

        protected bool isTemperatureAtSetPoint = false;

        /// <summary>
        /// A valve starts Unknown; it becomes controllable only once the heater reaches its set
        /// point and moves it to Closed.
        /// </summary>
        protected GisValveState state = GisValveState.Unknown;

        private IList<IGisPort> gisPorts;

        /// <summary>
        /// Runs on a worker thread from EnableTemperatureControl, or synchronously from
        /// SetTempatureToSetPoint, which then blocks the caller for 2000 ms. Only an Unknown valve
        /// becomes Closed, so an Opened valve stays open.
        /// </summary>
        private void DoSetTemperature()
        {
            // Simulating system behavior
            System.Threading.Thread.Sleep(TimeToWaitForTemperatureAtSetPoint);
            this.isTemperatureAtSetPoint = true;
            if (this.State == GisValveState.Unknown)
            {
                state = GisValveState.Closed;
            }
        }


        // Purge

        /// <summary>
        /// Stores the interface for the gis purge function.
        /// </summary>
        private SalProxyHelper<GisPurge, IGisPurge> purgeAction;

        /// <summary>
        /// Stores the interface for the <see cref="PurgeDuration" />.
        /// </summary>
        private SalProxyHelper<PurgeDuration, IPurgeDuration> purgeDuration;

        /// <summary>
        /// Stores the interface for the <see cref="TimeBeforePurge" />.
        /// </summary>
        private SalProxyHelper<TimeBeforePurge, ITimeBeforePurge> timeBeforePurge;

        /// <summary>
        /// Stores the interface for the <see cref="PurgeRecommendation" />.
        /// </summary>
        private SalProxyHelper<PurgeRecommendation, IPurgeRecommendation> purgeRecommendation;

        /// <summary>
        /// Stores the object that raises a event after a specified time elapsed.  
        /// </summary>
        private Timer purgeTimer;

        /// <summary>
        /// Stores the lock object to protect multithread accesses.
        /// </summary>
        private object purgeTimeLock = new object();

        /// <summary>
        /// Define the value for convert to mini second.
        /// </summary>
        private const int Convert_To_ms = 1000;

        /// <summary>
        /// Time to wait to determine if the set point was reached.
        /// </summary>
        private const int TimeToWaitForTemperatureAtSetPoint = 2000;

        /// <summary>
        /// Gets the object to proxy to access to the Needle Interface.
        /// </summary>
        public abstract IGisNeedle Needle { get; }

        /// <summary>
        /// Enumerate the description of wait for temperature result.
        /// </summary>
        private enum WaitForTemperatureAtSetpointResult
        {
            Timeout = 0, // Wait interval is exceeded.
            AtSetpoint = 1, // now at setpoint.
            SetpointReached = 2 // set point was reached.
        }

        /// <summary>
        /// Initializes a new instance of the GIS port class using default value
        /// </summary>
        /// <param name="gisNeedleControl">GIS needle control object</param>
        /// <param name="sessionInfo">Session information</param>
        /// <param name="gisSettings">GIS settings</param>
        /// <param name="gasTypeName">GIS gas type name</param>
        /// <param name="port">Object model port number</param>
        public GisPort(GisNeedleControl gisNeedleControl, SessionInformation sessionInfo, GisSettings gisSettings, string gasTypeName, int port)
        {
            gasType = gasTypeName;
            this.port = port;

            // With a null first argument the name becomes ".Heater".
            string gisHeaterObjectModelName = string.Format("{0}.{1}", null, GisPort.gisHeaterObjectModelName);
            this.gisHeater = new GisHeater(sessionInfo, gisHeaterObjectModelName);

            // Purge            
            purgeAction = new SalProxyHelper<GisPurge, IGisPurge>(new GisPurge(ExecutingPurge));
            // Purge duration in seconds: default 1, limits 0 to 100. It shares purgeTimeLock with
            // the timer code.
            purgeDuration = new SalProxyHelper<PurgeDuration, IPurgeDuration>(new PurgeDuration(sessionInfo, ".PurgeDuration", 1, new Limits<int>(0, 100), this.purgeTimeLock));
            // Seconds before a purge is recommended: default 60, minimum 1. It becomes a timer due
            // time of value × 1000 ms, so 60 gives 60000 ms.
            timeBeforePurge = new SalProxyHelper<TimeBeforePurge, ITimeBeforePurge>(new TimeBeforePurge(sessionInfo, ".TimeBeforePurge", 60, new Limits<int>(1, Int32.MaxValue), this.purgeTimeLock));
            purgeRecommendation = new SalProxyHelper<PurgeRecommendation, IPurgeRecommendation>(new PurgeRecommendation(sessionInfo, ".PurgeRecommended"));

            // A change to the recommendation flag re-arms the timer, including the change made by
            // the timer callback itself.
            purgeRecommendation.ClassInstance.ActualValueChanged += TimeToPurgeActualValueChanged;
            // Created disarmed (infinite due time and period), so the callback cannot run before
            // the fields it uses are assigned; the next line arms it.
            this.purgeTimer = new Timer(PurgeTimerProc, null, Timeout.Infinite, Timeout.Infinite);
            // Arms a single shot after TimeBeforePurge seconds, 60 by default.
            RefreshPurgeTimer();

            // A purge may be started as soon as the port is built.
            purgeAction.ClassInstance.SetIsStartable(true);
        }

        #region IGisPort - Properties
        /// <summary>
        /// Gas type
        /// </summary>
        public string GasType
        {
            get
            {
                try
                {
                    return this.gasType;
                }
                catch (Exception ex)
                {
                    SALGasInjectionException gisException = new SALGasInjectionException("Cannot get GIS gas type", ex);
                    SalLogger.LogException(gisException);
                    throw gisException;
                }
            }
        }

        /// <summary>
        /// GIS port name
        /// </summary>
        public virtual string Name
        {
            get
            {
                try
                {
                    return "Port " + port.ToString();
                }
                catch (Exception ex)
                {
                    SALGasInjectionException gisException = new SALGasInjectionException("Cannot get GIS port name", ex);
                    SalLogger.LogException(gisException);
                    throw gisException;
                }
            }
        }
        #endregion


        #region IGisPort - Methods

        /// <summary>
        /// Enable temperature control (turn on heater)
        /// </summary>
        public void EnableTemperatureControl()
        {
            // Heating runs on a new thread, so this returns at once and IsTemperatureAtSetPoint
            // becomes true about 2 seconds later.
            System.Threading.Thread tempera = new System.Threading.Thread(DoSetTemperature);

            tempera.Start();
        }

        /// <summary>
        /// Disable temperature control (turn off heater)
        /// </summary>
        public void DisableTemperatureControl()
        {
            // The heater cannot be turned off while the valve is open.
            if (this.State == GisValveState.Opened)
            {
                throw new SALGasInjectionException();
            }

            // Turning the heater off makes the valve uncontrollable until the heater is enabled
            // again.
            this.state = GisValveState.Unknown;
            this.isTemperatureAtSetPoint = false;
        }

        /// <summary>
        /// Forcing the port's temperature to be at set point.
        /// </summary>
        public void SetTempatureToSetPoint()
        {
            DoSetTemperature();
        }

        /// <summary>
        /// Determines if the current GIS temperature is at setpoint
        /// </summary>
        public bool IsTemperatureAtSetPoint
        {
            get
            {
                try
                {
                    return this.isTemperatureAtSetPoint;
                }
                catch (Exception ex)
                {
                    SALGasInjectionException gisException = new SALGasInjectionException("Cannot determine if GIS temperature is at setpoint value", ex);
                    SalLogger.LogException(gisException);
                    throw gisException;
                }
            }
        }

        /// <summary>
        /// Close GIS port valve
        /// </summary>
        public void Close()
        {
            // A valve can be closed only after heating; Unknown means the heater is off or has not
            // reached the set point.
            if (!IsTemperatureAtSetPoint || this.State == GisValveState.Unknown)
            {
                throw new SALGasInjectionException("GIS port valve is not controllable");
            }

            this.state = GisValveState.Closed;
        }

        /// <summary>
        /// Open GIS port valve
        /// </summary>
        public void Open()
        {
            // Ports are taken from the global microscope interface, so only one valve may be open
            // across all ports; reopening this port is allowed.
            gisPorts = Microscope.GetMicroscopeInterface().GasInjection.Gis.Ports;

            foreach (var p in gisPorts)
            {
                if (p.State == GisValveState.Opened)
                {
                    if (!(p.Equals(this)))
                    {
                        throw new SALGasInjectionException("GIS port valve is not controllable");
                    }
                }
            }

            if (!IsTemperatureAtSetPoint || this.State == GisValveState.Unknown)
            {
                throw new SALGasInjectionException("GIS port valve is not controllable");
            }

            // Reached only when no other port is open and this port is heated and not Unknown.
            this.state = GisValveState.Opened;
        }

        #endregion

        #region IGisPort - Properties
        /// <summary>
        /// GIS port valve state
        /// </summary>
        public GisValveState State
        {
            get
            {
                return this.state;
            }
        }

        /// <summary>
        /// Gets the GIS temperature of the GIS.
        /// </summary>
        public Temperature Temperature
        {
            get
            {
                // A fixed value of 20 in the default unit, whatever the heater state.
                return new Temperature(20);
            }
        }

        public IGisPurge Purge
        {
            get
            {
                return this.purgeAction.Proxy;
            }
        }

        public IPurgeDuration PurgeDuration
        {
            get { return this.purgeDuration.Proxy; }
        }

        public IPurgeRecommendation PurgeRecommendation
        {
            get { return this.purgeRecommendation.Proxy; }
        }

        public ITimeBeforePurge TimeBeforePurge
        {
            get { return this.timeBeforePurge.Proxy; }
        }

        #endregion

        /// <summary>
        /// GIS port purge method.
        /// </summary>
        private void ExecutingPurge()
        {
            // Starting another purge is blocked for the whole purge, which keeps the calling
            // thread asleep.
            purgeAction.ClassInstance.SetIsStartable(false);

            // Blocks for PurgeDuration seconds: 1 gives 1000 ms, and the maximum of 100 gives
            // 100000 ms.
            Thread.Sleep(this.PurgeDuration.ActualValue * Convert_To_ms);

            lock (purgeTimeLock)
            {
                // Reset recommendation signal.
                purgeRecommendation.ClassInstance.ActualValue = false;
            }

            // Set allow to call purge method.
            purgeAction.ClassInstance.SetIsStartable(true);


            // Restarts the countdown, so the next recommendation comes TimeBeforePurge seconds
            // after this purge ends.
            RefreshPurgeTimer();

        }

        /// <summary>
        /// Update Purge Recommendation event happen.
        /// </summary>
        private void RefreshPurgeTimer()
        {
            // Shared with the parameter objects, so the due time is read and applied without a
            // concurrent change to the value.
            lock (purgeTimeLock)
            {
                // One-shot timer (infinite period); it is re-armed only through this method.
                purgeTimer.Change((this.timeBeforePurge.ClassInstance.ActualValue * Convert_To_ms), Timeout.Infinite);
            }
        }

        /// <summary>
        /// The eventhandler that will be call when TimeToPurgeActualValueChanged event happen.
        /// </summary>
        ///  <param name="sender">The object that raises the event.</param>
        /// <param name="e">The new value.</param>
        private void TimeToPurgeActualValueChanged(object sender, EventArgs<bool> e)
        {
            // Any change of the recommendation, false or true, restarts the countdown. Setting it
            // true from the timer therefore schedules the next recommendation one interval later.
            RefreshPurgeTimer();
        }

        /// <summary>
        /// Set Recommendation as True when called.
        /// </summary>
        /// <param name="state">.net thread use to invoke the timer.</param>
        private void PurgeTimerProc(Object state)
        {
            // Update Purge Recommendation to "True".
            lock (purgeTimeLock)
            {
                // Setting the flag raises ActualValueChanged, which calls RefreshPurgeTimer while
                // this lock is held. That works because Monitor locks are re-entrant on the same
                // thread.
                purgeRecommendation.ClassInstance.ActualValue = true;
            }
        }
    }
}
