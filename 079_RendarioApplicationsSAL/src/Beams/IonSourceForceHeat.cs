using System;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.InstrumentServices;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Instrument;
using Rendario.Servers.Application.SAL.Facade;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Drives the ion source state control through forced heating, then waits for stabilization.
    /// </summary>
    class IonSourceForceHeat
    {
        /// <summary>
        /// 15 × 60 × 1000 = 900000 ms.
        /// </summary>
        private const int stablizationWaitTimeInMilliSeconds = 15 * 60 * 1000; // 15 minutes
        /// <summary>
        /// 2 h = 7200 s, divided by a 30 s poll gives 240 iterations.
        /// </summary>
        private const int maxInterations = (int)((2.0 * 60 * 60) / 30);        //  2 hours max operation


        #region Private members

        ControlItemInteger sourceControl;

        #endregion Private members

        #region Public Members

        /// <summary>
        /// False when the alias lookup in the constructor failed and left sourceControl null.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return sourceControl != null && sourceControl.IsAvailable;
            }
        }

        #endregion  Public Members Done

        /// <summary>
        /// This method will set up the OM object for execution of forced heating
        /// </summary>
        public IonSourceForceHeat(ISessionInformation sessionInfo)
        {
            // Failures are only logged, so the object still constructs with sourceControl left
            // null.
            try
            {
               OMObjectAlignmentsAliasList aliasList = new OMObjectAlignmentsAliasList(sessionInfo, "Instrument.Service.Alignments.AliasList");
               sourceControl = (ControlItemInteger)aliasList.GetAliasItem("IonSourceStateControl");
            }
            catch (Exception e)
            {
                SalLogger.Log("Problem creating ForcedHeating OM objects: " + e);
            }
        }

        /// <summary>
        /// This method execute the forced source heating
        /// </summary>
        public void Execute()
        {
            // Counts 30 s polls so the wait is bounded.
            int currentIterations = 0;

            // switch to state to forced heating
            sourceControl.TargetValue = 6;

            // Polls until the actual state reaches the target checked here or the iteration cap is
            // hit.
            while (sourceControl.ActualValue != 5)
            {
                Sleeping.Sleep(30 * 1000);   // Sleep for 30 seconds

                // Post-increment compare exits after the 242nd sleep, which is about 2 hours.
                if (currentIterations++ > maxInterations)
                {
                    break;
                }
            }

            // Runs even when the loop exited on the cap, adding 15 minutes in every case.
            Sleeping.Sleep(stablizationWaitTimeInMilliSeconds);  //  Wait for the stabization
        }
    }
}
