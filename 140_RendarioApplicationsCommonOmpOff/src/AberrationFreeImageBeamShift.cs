namespace Rendario.Applications.Common.Omp.Offline
{
    using System;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Common;

    internal class AberrationFreeImageBeamShift : IAberrationFreeImageBeamShift
    {
        /// <summary>
        /// Handlers are discarded, so subscribers are never notified, even when Enable or Disable
        /// changes IsEnabled.
        /// </summary>
        public event EventHandler<EventArgs<bool>> IsEnabledChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Instantiate class
        /// </summary>
        public AberrationFreeImageBeamShift()
        {
            // Starts enabled, so callers see the correction as ready without calling Enable first.
            this.IsEnabled = true;
        }

        /// <summary>
        /// Enable AFIS
        /// </summary>
        public void Enable()
        {
            this.IsEnabled = true;
        }

        /// <summary>
        /// Disable AFIS
        /// </summary>
        public void Disable()
        {
            this.IsEnabled = false;
        }

        /// <summary>
        /// AFIS is enabled
        /// </summary>
        public bool IsEnabled
        {
            get; set;
        }

        /// <summary>
        /// AFIS is calibrated
        /// </summary>
        public bool IsCalibrated
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// AFIS is allowed
        /// </summary>
        public bool IsAllowed
        {
            get
            {
                return true;
            }
        }
    }
}
