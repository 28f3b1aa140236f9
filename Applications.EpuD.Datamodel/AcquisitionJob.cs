/*
 * Holds one batch position's settings as plain settable properties and raises PropertyChanged only
 * for Status, so listeners follow an acquisition's progress but are not told of edits to the other
 * values.
 */
using System.ComponentModel;
using Applications.EpuD.UseCases.Constants;
using Rendario.SharedObjects;

namespace Applications.EpuD.Datamodel
{
    /// <summary>
    ///     A batch position; it tells when its acquisition status changes.
    /// </summary>
    public class AcquisitionJob : IAcquisitionJob
    {
        private AcquisitionStatus _status;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; set; }

        public string Name { get; set; }

        public StagePosition StagePosition { get; set; }

        public AcquisitionStatus Status
        {
            get => _status;
            set
            {
                // Setting the same status again raises no event, so a repeated Running update does
                // not refresh listeners twice.
                if (_status == value)
                {
                    return;
                }

                _status = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Status)));
            }
        }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public double TiltIncrement { get; set; }
    }
}
