/*
 * Stands in for temperature control with fixed answers: the refrigerant level is 10, the system is
 * at nitrogen temperature, and any dewar is reported present. FillDewars hands out a fill-dewar
 * object whose handling depends on IsAvailable.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
    using Omp = Omp.Interface;

    internal class TemperatureControl : OmpBaseOffline, Omp.ITemperatureControl
    {
        public TemperatureControl(bool isAvailable)
        {
            IsAvailable = isAvailable;
            _temperatureControlFillDewars = new TemperatureControlFillDewars();
        }

        /// <summary>
        /// When available, each read cancels the previous object's wait and returns a new one. When
        /// not available, it keeps returning the object made in the constructor.
        /// </summary>
        public Omp.IFillDewars FillDewars
        {
            get
            {
                CheckIfDisposed();
                if (IsAvailable)
                {
                    if (_temperatureControlFillDewars != null)
                    {
                        _temperatureControlFillDewars.CancelWait();
                    }

                    _temperatureControlFillDewars = new TemperatureControlFillDewars();
                }
                return _temperatureControlFillDewars;
            }
        }

        /// <summary>
        /// The indicator is ignored; every level reads 10.
        /// </summary>
        public double GetRefrigerantLevel(Omp.RefrigerantLevels levelIndicator)
        {
            return 10;
        }

        public bool IsSystemAtNitrogenTemperature()
        {
            return true;
        }

        public bool IsAvailable { get; }

        public bool IsDewarPresent(Omp.DewarId dewarId)
        {
            return true;
        }

        private TemperatureControlFillDewars _temperatureControlFillDewars;
    }
}
