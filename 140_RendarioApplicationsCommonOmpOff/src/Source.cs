/*
 * Simulates the electron source offline. High voltage is a stored value that raises
 * HighVoltageChanged only when a new value differs, while HV on and off only switch a state and
 * raise HighVoltageStateChanged. The source type is read from OfflineConfiguration once, at
 * construction, and decides whether the field emission source and flashover recovery are reported.
 * The field emission source and monochromator are created on first access and then reused.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Exceptions;
using Rendario.SharedObjects;
using SourceType = Rendario.Applications.Common.Omp.Interface.SourceType;
using Rendario.Types;
using System;
using System.Runtime.CompilerServices;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class Source : OmpBaseOffline, ISource
    {
        /// <summary>
        /// Serves as the starting voltage, the lower end of the range and the first fixed value.
        /// </summary>
        private const int HighVoltageDefault = 60000; // 60kV

        private bool _isRecoveringFromFlashover = false;
        /// <summary>
        /// HighVoltage and MeasureHighVoltage both read this stored value; there is no separate
        /// measurement.
        /// </summary>
        public double LastMeasuredHighVoltage { get; private set; } = HighVoltageDefault;
        private HighVoltageState _hvState = HighVoltageState.On;
        private FieldEmissionSource _fes;
        private Monochromator _monochromator;

        /// <summary>
        /// Empty handlers make the two voltage events non-null from the start.
        /// RecoveringFromFlashoverChanged gets no handler here, and all three events are raised
        /// with ?. anyway.
        /// </summary>
        public Source()
        {
            HighVoltageChanged = delegate { };
            HighVoltageStateChanged = delegate { };
            Type = OfflineConfiguration.SourceType;
        }

        public event EventHandler<EventArgs> HighVoltageChanged;
        public event EventHandler<EventArgs> HighVoltageStateChanged;
        public event EventHandler<EventArgs> RecoveringFromFlashoverChanged;
        public object IOMSource => throw new NotSupportedException("Only for VallaRex");

        public ConditioningState Conditioning { get; set; }

        /// <summary>
        /// Throws SourceException for any type other than FieldEmissionGun. Otherwise it creates
        /// one instance on first access and returns that instance afterwards.
        /// </summary>
        public IFieldEmissionSource FieldEmissionSource
        {
            get
            {
                if (Type != SourceType.FieldEmissionGun)
                {
                    throw new SourceException("Source type not supported.");
                }
                return _fes ?? (_fes = new FieldEmissionSource());
            }
        }
        /// <summary>
        /// Builds a new array on each call, so a caller can change the result without affecting
        /// later calls. The same holds for GetHighVoltageFixedValues.
        /// </summary>
        public double[] GetHighVoltageFixedFreeSteps()
        {
            // values in V
            return new[]
            {
                1000.0,
                2000.0,
                5000.0
            };
        }

        public double[] GetHighVoltageFixedValues()
        {
            // HT values in V
            return new double[]
            {
                HighVoltageDefault,
                80000,
                120000,
                200000,
                300000
            };
        }

        /// <summary>
        /// The range ends match the lowest and highest fixed values, 60000 and 300000.
        /// </summary>
        public void GetHighVoltageRange(out double minHt, out double maxHt)
        {
            minHt = HighVoltageDefault;
            maxHt = 300000;
        }

        /// <summary>
        /// Raises HighVoltageStateChanged on every set, even when the state stays the same.
        /// </summary>
        public HighVoltageState HVState
        {
            get => _hvState;
            private set
            {
                _hvState = value;
                HighVoltageStateChanged?.Invoke(this, new EventArgs());
            }
        }

        public double HighVoltage
        {
            get => LastMeasuredHighVoltage;
            // RangeComparer decides equality, so a value it treats as equal is dropped and no
            // event is raised.
            set
            {
                if (RangeComparer.Compare(value, LastMeasuredHighVoltage) == 0)
                {
                    return;
                }
                LastMeasuredHighVoltage = value;
                HighVoltageChanged?.Invoke(this, new EventArgs());
            }
        }

        public void HighVoltageOff()
        {
            HVState = HighVoltageState.Off;
        }

        public void HighVoltageOn()
        {
            HVState = HighVoltageState.On;
        }

        public bool IsHTEnabled => true;

        public double LastMeasuredEmissionCurrent { get => throw new NotImplementedException(); }

        public double MeasureHighVoltage()
        {
            return LastMeasuredHighVoltage;
        }

        public bool Emission
        {
            get => throw new NotImplementedException("Emission control not yet implemented in IOM");
            set
            {
                if (value)
                {
                    throw new NotImplementedException("Emission control not yet implemented in IOM");
                }
                if (Type != SourceType.ColdFieldEmissionGun)
                {
                    throw new NotImplementedException("Emission control not yet applicable for FEG");
                }
            }
        }

        /// <summary>
        /// The getter returns true only for a ColdFieldEmissionGun. The setter stores the flag and
        /// raises the event for any type, so a listener can be told of a change while the getter
        /// still reads false.
        /// </summary>
        public bool IsRecoveringFromFlashover
        {
            get => (Type == SourceType.ColdFieldEmissionGun) && _isRecoveringFromFlashover;
            set
            {
                if (_isRecoveringFromFlashover != value)
                {
                    _isRecoveringFromFlashover = value;
                    OnRecoveringFromFlashoverChanged();
                }
            }
        }

        private void OnRecoveringFromFlashoverChanged()
        {
            RecoveringFromFlashoverChanged?.Invoke(this, EventArgs.Empty);
        }

        public SourceType Type { get; }

        /// <summary>
        /// Availability is read from OfflineConfiguration on every access. When it is available,
        /// one Monochromator is created and then reused.
        /// </summary>
        public IMonochromator Monochromator
        {
            get
            {
                if (!OfflineConfiguration.MonochromatorAvailable)
                {
                    throw new MonochromatorException("Not available");
                }
                return _monochromator ?? (_monochromator = new Monochromator());
            }
        }
    }
}
