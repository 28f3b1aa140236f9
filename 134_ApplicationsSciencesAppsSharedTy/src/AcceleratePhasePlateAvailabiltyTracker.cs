using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types
{
    /// <summary>
    /// Whether the phase plate's activation can be accelerated: automatic apertures are available and the C2 aperture
    /// mechanism holds an inserted aperture, which the activation swaps for the largest circular one. The factor is the
    /// ratio of their areas. The C2 mechanism's changes are followed, and a change of availability is told.
    /// </summary>
    public class AcceleratePhasePlateAvailabiltyTracker : IAcceleratePhasePlateAvailabiltyTracker, IDisposable
    {
        private readonly IMicroscopeService _microscopeService;
        private readonly IApertureMechanism _c2;
        private bool _isAvailable;

        public AcceleratePhasePlateAvailabiltyTracker(IMicroscopeService microscopeService)
        {
            _microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
            _c2 = microscopeService.GetApertureMechanism(ApertureMechanismId.C2);
            if (_c2 != null)
            {
                _c2.ApertureMechanismStateChanged += OnC2Changed;
                _c2.SelectedApertureChanged += OnC2Changed;
            }

            _isAvailable = IsAvailable();
        }

        public event EventHandler<bool> AcceleratePhasePlateAvailabilityChanged;

        public bool IsPhasePlateAccelerateAvailable => _isAvailable;

        public int? AccelerateFactor
        {
            get
            {
                var current = _c2?.SelectedAperture;
                var largest = _microscopeService.GetLargestCircularAperture(ApertureMechanismId.C2);
                if (!_isAvailable || current == null || largest == null || current.Diameter <= 0)
                {
                    return null;
                }

                double ratio = largest.Diameter / current.Diameter;
                return (int)Math.Round(ratio * ratio);
            }
        }

        public void Dispose()
        {
            if (_c2 != null)
            {
                _c2.ApertureMechanismStateChanged -= OnC2Changed;
                _c2.SelectedApertureChanged -= OnC2Changed;
            }
        }

        private bool IsAvailable() => OmpFactory.Instrument.Configuration.AutomaticAperturesAvailable && _c2?.State == ApertureMechanismState.Inserted;

        private void OnC2Changed(object sender, EventArgs e)
        {
            var isAvailable = IsAvailable();
            if (isAvailable != _isAvailable)
            {
                _isAvailable = isAvailable;
                AcceleratePhasePlateAvailabilityChanged?.Invoke(this, isAvailable);
            }
        }
    }
}
