/*
 * Drives one MultiGIS unit through its object-model gases. It chooses and lists gas applications,
 * maps an application's gases to indexes or object-model names, opens by injecting, closes by
 * stopping, waits for a state, and reduces the gases state to a simple valve state. The unit is
 * cast once in the constructor and reused by every member. Failures while opening, closing or
 * waiting are rethrown as SALGasInjectionException carrying the port or state. Subscribers get
 * state changes through MultiGisGasesStateChanged, which a private handler raises with the new
 * state.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System;
using System.Linq;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class OMObjectMultiGisPort : ObjectModelObject
    {
        private readonly IMultiGisUnit omObject;

        public OMObjectMultiGisPort(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // The cast happens once, so an object that is not an IMultiGisUnit fails here at
            // construction.
            omObject = (IMultiGisUnit) OMObject;
        }

        public string PortName => omObject.Port.ToString();

        private event EventHandler<MultiGisGasesStateChangedEventArgs> multiGisGasesStateChanged;

        public event EventHandler<MultiGisGasesStateChangedEventArgs> MultiGisGasesStateChanged
        {
            add { multiGisGasesStateChanged += value; }
            remove { multiGisGasesStateChanged -= value; }
        }

        public string Application
        {
            get => omObject.Gases.GasApplication;
            set => omObject.Gases.GasApplication = value;
        }

        public string[] GetGasesInApplication(string appName)
        {
            return omObject.Gases.GetGasesInApplication(appName);
        }

        public int[] GetGasIndexesInApplication(string appName)
        {
            var omGases = omObject.Gases.GetGasesInApplication(appName);

            // The result has one index per gas name returned, in the same order, so two gases give
            // a two-element array. Each name is looked up again by name to read its Index.
            var gasIndexes = new int[omGases.Length];
            for (var i = 0; i < omGases.Length; i++)
            {
                var omGas = omObject.Gases.get_ItemByName(omGases[i]);
                gasIndexes[i] = omGas.Index;
            }
            return gasIndexes;
        }

        public string[] GetGasOMNamesInApplication(string appName)
        {
            // Unlike the methods above, this does not ask the server for the application's gases.
            // It splits the application name on '+' and looks up each part as a gas name, so "A+B"
            // yields the object-model names of gases A and B.
            return appName.Split('+')
                .Select(gasName => new { gasName, gas = omObject.Gases.get_ItemByName(gasName) })
                .Select(b => ((IRendarioObjectmodelObject)b.gas).Name)
                .ToArray();
        }

        public string[] GetGasApplications()
        {
            return omObject.Gases.GasApplications;
        }

        public void Close()
        {
            try
            {
                // Stop is skipped when the gases are already stopped, so calling Close on a
                // stopped port makes no server call.
                if (omObject.Gases.State != MultiGisGasesState.mggStopped)
                    omObject.Gases.Stop();
            }
            catch (Exception ex)
            {
                throw new SALGasInjectionException(String.Format("Cannot close MultiGIS Port state={0}: {1}",
                    omObject.Gases.State, ex.Message), ex);
            }
        }

        public void Open()
        {
            try
            {
                // Inject is only called when the state is not already injected, so an mggInjecting
                // state still triggers Inject.
                if (omObject.Gases.State != MultiGisGasesState.mggInjected)
                    omObject.Gases.Inject();
            }
            catch (Exception ex)
            {
                throw new SALGasInjectionException(String.Format("Cannot open MultiGIS Port state={0}: {1}",
                    omObject.Gases.State, ex.Message), ex);
            }
        }

        public MultiGisGasesState WaitForGasesState(MultiGisGasesState state, int timeout)
        {
            try
            {
                // Returns whatever state the server reports when the wait ends; the timeout is
                // passed through unchanged.
                return omObject.Gases.WaitForState(state, timeout);
            }
            catch (Exception e)
            {
                throw new SALGasInjectionException(
                    String.Format("Wait for state failed for MultiGIS gasses on port: {0}", omObject.Port),
                    e);
            }
        }

        public GisValveState GetValveState()
        {
            // Stopped, paused and loaded states count as Closed, and injected or injecting count
            // as Open. Undefined, preparing, unloading, force-opening and stopping states, plus
            // any unlisted value, throw SALGasInjectionException.
            switch (omObject.Gases.State)
            {
                case MultiGisGasesState.mggStopped:
                case MultiGisGasesState.mggPausedAtTemp:
                case MultiGisGasesState.mggColdPaused:
                case MultiGisGasesState.mggPausedAtIdleTemp:
                case MultiGisGasesState.mggLoaded:
                    return GisValveState.Closed;
                case MultiGisGasesState.mggOpening:
                    return GisValveState.Opening;
                case MultiGisGasesState.mggClosing:
                    return GisValveState.Closing;
                case MultiGisGasesState.mggInjected:
                case MultiGisGasesState.mggInjecting:
                    return GisValveState.Open;
                case MultiGisGasesState.mggUndefinedState:
                case MultiGisGasesState.mggPreparing:
                case MultiGisGasesState.mggUnLoading:
                case MultiGisGasesState.mggForceOpening:
                case MultiGisGasesState.mggStopping:
                default:
                    throw new SALGasInjectionException(string.Format("Invalid MultiGis Gases State {0}",
                        omObject.Gases.State.ToString()));
            }
        }

        private void OMObjectMultiGisPort_OnMultiGisGasesStateChanged(MultiGisGasesState state)
        {
            multiGisGasesStateChanged?.Invoke(this, new MultiGisGasesStateChangedEventArgs(state));
        }
    }

    /// <summary>
    /// Carries the gases state handed to MultiGisGasesStateChanged subscribers.
    /// </summary>
    public class MultiGisGasesStateChangedEventArgs : System.EventArgs
    {
        public MultiGisGasesState State { get; }

        public MultiGisGasesStateChangedEventArgs(MultiGisGasesState state)
        {
            State = state;
        }
    }
}
