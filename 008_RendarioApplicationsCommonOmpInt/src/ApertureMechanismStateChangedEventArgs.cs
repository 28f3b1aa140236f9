using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Raised when an aperture mechanism changes state.
    /// </summary>
    public class ApertureMechanismStateChangedEventArgs : EventArgs
    {
        public ApertureMechanismId MechanismId { get; set; }

        public ApertureMechanismState State { get; set; }
    }
}
