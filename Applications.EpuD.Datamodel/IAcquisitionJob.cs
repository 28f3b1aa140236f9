using System.ComponentModel;
using Applications.EpuD.UseCases.Constants;
using Rendario.SharedObjects;

namespace Applications.EpuD.Datamodel
{
    /// <summary>
    ///     One position of a batch: where it is acquired, its tilt series and where its acquisition stands.
    /// </summary>
    public interface IAcquisitionJob : INotifyPropertyChanged
    {
        int Id { get; }

        string Name { get; }

        StagePosition StagePosition { get; }

        AcquisitionStatus Status { get; set; }

        double StartAngle { get; }

        double EndAngle { get; }

        double TiltIncrement { get; }
    }
}
