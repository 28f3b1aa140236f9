/*
 * Exposes electron-source readings for an offline session: the Get methods report plain numbers,
 * while the properties hand back per-quantity objects built on demand. The constructor passes the
 * session and object-model name straight to BeamSource and keeps no state of its own, so nothing
 * in this class reads the session.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.Beams
{
    internal class ElectronBeamSource : BeamSource, IElectronBeamSource
    {
        public ElectronBeamSource(ISessionInformation sessionInfo, string elctronBeamObjectModelName) :
            base(sessionInfo, elctronBeamObjectModelName)
        {
        }

        /// <summary>
        /// Every Get method in this class returns 0 whatever the session holds, so callers receive
        /// the same value on each call.
        /// </summary>
        public double GetC1Voltage()
        {
            return 0;
        }

        public double GetCoulombTubeCurrent()
        {
            return 0;
        }

        public double GetCoulombVoltage()
        {
            return 0;
        }

        public double GetFilamentCurrent()
        {
            return 0;
        }

        public double GetFilamentVoltage()
        {
            return 0;
        }

        public double GetHVCurrent()
        {
            return 0;
        }

        public double GetTemperature()
        {
            return 0;
        }

        public double GetTotalHVCurrent()
        {
            return 0;
        }

        public IElectronBeamSourceC1Voltage C1Voltage
        {
            // Each read builds a new object with a null session and an empty name, so two reads
            // never return the same instance and changes made on one are not seen through the
            // next.
            get { return new ElectronBeamSourceC1Voltage(null, String.Empty); }
        }

        public IElectronBeamSourceCoulombTubeCurrent CoulombTubeCurrent
        {
            get { return new ElectronBeamSourceCoulombTubeCurrent(null, String.Empty); }
        }

        public IElectronBeamSourceCoulombVoltage CoulombVoltage
        {
            get { return new ElectronBeamSourceCoulombVoltage(null, String.Empty); }
        }

        public IElectronBeamSourceFilamentCurrent FilamentCurrent
        {
            get { return new ElectronBeamSourceFilamentCurrent(null, String.Empty); }
        }

        public IElectronBeamSourceFilamentVoltage FilamentVoltage
        {
            get { return new ElectronBeamSourceFilamentVoltage(null, String.Empty); }
        }

        public IElectronBeamSourceHvCurrent HVCurrent
        {
            get { return new ElectronBeamSourceHvCurrent(null, String.Empty); }
        }

        public IElectronBeamSourceTemperature Temperature
        {
            get { return new ElectronBeamSourceTemperature(null, String.Empty); }
        }

        public IElectronBeamSourceTotalHVCurrent TotalHVCurrent
        {
            get { return new ElectronBeamSourceTotalHVCurrent(null, String.Empty); }
        }

        /// <summary>
        /// Like the other quantity properties, a fresh instance is created on every access rather
        /// than cached in a field.
        /// </summary>
        public IElectronBeamSourceIsFilamentBlown IsFilamentBlown
        {
            get { return new ElectronBeamSourceIsFilamentBlown(null, String.Empty); }
        }
    }
}
