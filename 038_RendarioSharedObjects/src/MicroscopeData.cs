using System;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The microscope's state when an image was taken: stage, acquisition and optics.
    /// </summary>
    [Serializable]
    public class MicroscopeData
    {
        public MicroscopeData()
        {
        }

        /// <summary>
        /// A deep copy: changing the copy's sections leaves the original as it was.
        /// </summary>
        public MicroscopeData(MicroscopeData other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            Stage = new Stage(other.Stage);
            Acquisition = new Acquisition(other.Acquisition);
            Optics = new Optics(other.Optics);
        }

        public Stage Stage { get; set; } = new Stage();

        public Acquisition Acquisition { get; set; } = new Acquisition();

        public Optics Optics { get; set; } = new Optics();
    }
}
