using System;
using System.Linq;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.GasInjection
{
    // ReSharper disable once UnusedMember.Global
    //  object model MultiGIS object interface.
    internal class OMObjectMultiGisPort : ObjectModelObject
    {
        #region members declaration

        /// <summary>
        /// Instrument interface
        /// </summary>
        private readonly IMultiGisUnit omObject;

        #endregion

        #region constructors

        /// <summary>
        /// initializes new object instance
        /// </summary>
        /// <param name="sessionInfo"></param>
        /// <param name="objectName">object name</param>
        public OMObjectMultiGisPort(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The cast fails at construction if the object model object is not a multi-GIS unit,
            // so no method below needs to check it.
            omObject = (IMultiGisUnit)this.OMObject;
        }

        #endregion

        #region events

        /// <summary>
        /// raised when the state of the multi-gis gases on the port changed
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private event EventHandler<MultiGisGasesStateChangedEventArgs> multiGisGasesStateChanged;

        #endregion

        #region properties

        /// <summary>
        /// Port name under user control
        /// </summary>
        public String PortName
        {
            // Uses the object model port value's string form; no name lookup is done here.
            get { return omObject.Port.ToString(); }
        }


        /// <summary>
        /// sets the gas application, this will cause this MultiGis Port object to start injecting the gases defined by this application in the application table
        /// Application - gas application
        /// </summary>
        public string Application
        {
            // Writing this starts injection of the application's gases, so assigning it is an
            // action on the instrument as well as a setting.
            get { return  omObject.Gases.GasApplication; }
            set { omObject.Gases.GasApplication = value; }
        }

        #endregion

        #region methods

        //returns the gas names in a gas application
        public string[] GetGasesInApplication(string appName)
        {
            // Returns whatever the object model returns for the application name; no filtering or
            // validation is done here.
            return     omObject.Gases.GetGasesInApplication(appName);            
        }

        /// <summary>
        /// Return the synamic gas numbers for the gasases in the application
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public int[] GetGasIndexesInApplication(string appName)
        {
            // The result is parallel to the gas name list: indexes[i] belongs to gases[i], in the
            // same order.
            var gases = omObject.Gases.GetGasesInApplication(appName);
            var indexes = new int[gases.Length];
            for (int i = 0; i < gases.Length; i++)
            {
                // Each name is looked up again by name to read its index, so the result depends on
                // the current gas table.
                var gas = omObject.Gases.get_ItemByName(gases[i]);
                indexes[i] = gas.Index; 
            }
            return indexes;
        }

        /// <summary>
        /// Return the object model names of the MultiGis gases in the application
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public string[] GetGasOMNamesInApplication(string appName)
        {
            //returns the object model names of the gases in a gas application
            return (from n in appName.Split(System.Convert.ToChar("+"))
                select new {n, gas = omObject.Gases.get_ItemByName(n)}
                into a
                select a.gas.Name).ToArray();
        }


        //returns all the gas application names.
        public string[] GetGasApplications()
        {
            // Lists every application name the object model knows, not only those for this port.
            return omObject.Gases.GasApplications;
        }

        /// <summary>
        /// Closes the gases.
        /// </summary>
        public void Close()
        {
            try
            {
                // Stop is sent only when the gases are not already in standby, so calling Close
                // twice is harmless.
                if (omObject.Gases.State != MultiGisGasesState.msStandby)
                {
                    omObject.Gases.Stop();
                }
                
            }
            catch (Exception e)
            {
                // The state is read again while building the message, so it shows the state after
                // the failed call.
                throw new SALGasInjectionException(string.Format("Cannot close MultiGIS Port state={0}: {1}", omObject.Gases.State, e.Message), e);
            }
        }

        /// <summary>
        /// Opens the gases.
        /// </summary>
        public void Open()
        {
            try
            {
                // Inject is skipped when already injecting, so repeated Open calls send no extra
                // command.
                if (omObject.Gases.State != MultiGisGasesState.msInjecting)
                {
                    omObject.Gases.Inject();
                }
            }
            catch (Exception e)
            {
                throw new SALGasInjectionException(string.Format("Cannot open MultiGIS Port state={0}: {1}", omObject.Gases.State, e.Message), e);
            }
        }

        /// <summary>
        /// Waits for the gases state.
        /// </summary>
        /// <param name="state">state to wait for</param>
        /// <param name="timeout">timeout</param>
        /// <returns> state that the system is currently in </returns>
        public MultiGisGasesState WaitForGasesState(MultiGisGasesState state, int timeout)
        {
            try
            {
                // Returns the state reached, which the caller must compare with the one requested.
                return omObject.Gases.WaitForState(state, timeout);
            }
            catch (Exception e)
            {
                   throw new SALGasInjectionException(string.Format("Wait for state failed for MultiGIS gasses on port: {0}", omObject.Port), e);
            }
        }

        /// <summary>
        /// Gets the state of the valve.
        /// </summary>
        /// <returns></returns>
        public GisValveState GetValveState()
        {

            // Collapses the many gas states into four valve states; every state not listed below
            // throws.
            switch (omObject.Gases.State)
            {
                // Error, heating and purging all count as a closed valve.
                case  MultiGisGasesState.msError:
                case  MultiGisGasesState.msClosed:
                case  MultiGisGasesState.msStandby:
                case  MultiGisGasesState.msHeating:
                case  MultiGisGasesState.msPurging:
                    return GisValveState.Closed;
                case  MultiGisGasesState.msOpening:
                    return GisValveState.Opening;
                case  MultiGisGasesState.msClosing:
                    return GisValveState.Closing;
                // Any injecting state counts as an open valve.
                case  MultiGisGasesState.msOpenInjecting:
                case  MultiGisGasesState.msInjecting:
                case  MultiGisGasesState.msOpen:
                    return GisValveState.Open;
                default:
                {
                    // Reached only for a gases state this switch does not list.
                    var msg = "Invalid MultiGis Gases State {0}";
                    var state = ((IMultiGisGases)omObject.Gases).State;
                    throw new SALGasInjectionException(string.Format(msg, state.ToString()));
                }
            }

        }

        #region private methods

        /// <summary>
        /// This method is called by Object Model when any gas state changed
        /// </summary>
        /// <param name="state">The state.</param>
        private void OMObjectMultiGisPort_OnMultiGisGasesStateChanged(MultiGisGasesState state)
        {
            // The handler list is checked so that a change with no subscribers raises nothing.
            if (multiGisGasesStateChanged != null)
                multiGisGasesStateChanged(this, new MultiGisGasesStateChangedEventArgs(state));
        }
        #endregion

        #endregion
        
    }

    /// <summary>
    /// State changed event args
    /// </summary>
    public class MultiGisGasesStateChangedEventArgs : EventArgs
    { 
        #region properties

        /// <summary>
        /// Port state
        /// </summary>
        public MultiGisGasesState State { get; private set; }

        #endregion

        #region constructors

        /// <summary>
        /// The state is captured once; State is read-only to receivers.
        /// </summary>
        public MultiGisGasesStateChangedEventArgs(MultiGisGasesState state)
        {
            State = state;
        }
        #endregion
    }
}
