/*
 * Simulated cold trap dewar reporting a constant refrigerant level of 10 and a remaining time of
 * 1000. A helper raises OnRefrigerantLevelChanged for a given level.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class ColdTrap : OmpBaseOffline, IDewar
    {
        #region properties

        public double RefrigerantLevel { get { return 10; } }
        public double RemainingTime { get { return 1000; } }
        public DewarId Type { get { return DewarId.ColdTrap; } }

        #endregion

        #region events

        public event EventHandler<EventArgs<double>> OnRefrigerantLevelChanged;

        #endregion

        #region methods

        public void Dispose()
        {
            // Calls Dispose(true) and then suppresses finalization, following the standard dispose
            // pattern.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region helper methods

        protected void RefrigerantLevelChanged(double refrigerantLevel)
        {
            OnRefrigerantLevelChanged?.Invoke(this, new EventArgs<double>(refrigerantLevel));
        }

        #endregion
    }
}
