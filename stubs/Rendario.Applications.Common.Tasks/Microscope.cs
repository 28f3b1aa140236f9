// Stand-in for Microscope of the outside Rendario.Applications.Common.Tasks library: whether the microscope that OmpFactory
// holds can acquire. Its high tension must be on and, when the column valves are checked too, the valves open; each
// failed check hands its error on and the check answers false.
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Tasks
{
    public static class Microscope
    {
        public static bool IsOperational(Action<string> showMessage, Action<string> setErrorMessage, bool checkColumnValves)
        {
            showMessage("Checking the microscope.");
            if (!IsHighTensionOn((error, caption, reportStatusMessage) => setErrorMessage(error)))
            {
                return false;
            }

            if (checkColumnValves && OmpFactory.Instrument.Vacuum.ColumnValvesState != ValveState.Opened)
            {
                setErrorMessage("The column valves are closed.");
                return false;
            }

            return true;
        }

        public static bool IsHighTensionOn(Action<string, string, bool> reportError)
        {
            if (OmpFactory.Instrument.Column.Source.HVState == HighVoltageState.On)
            {
                return true;
            }

            reportError("The high tension is off.", null, false);
            return false;
        }
    }
}
