namespace Applications.EpuD.UserInterface.Models
{
    using System.ComponentModel;
    using Applications.EpuD.UseCases.Interfaces;

    /// <summary>
    ///     The automated acquisition of a tilt series: its settings, checked before they are taken, and the stage tilt.
    /// </summary>
    public interface IAutomatedAcquisitionTask : INotifyPropertyChanged
    {
        string Name { get; set; }

        double StartAngle { get; set; }

        double StopAngle { get; set; }

        double AngularIncrement { get; set; }

        double TiltSpeed { get; set; }

        /// <summary>
        ///     The tilt, in degrees, that <see cref="SetCurrentTilt" /> sets.
        /// </summary>
        double TiltToBeSet { get; set; }

        double CurrentTilt { get; set; }

        bool IsBusy { get; }

        ITiltSeriesService TiltSeriesService { get; }

        /// <summary>
        ///     Whether the angle given for the named setting can be taken; else the error tells why.
        /// </summary>
        bool ValidateAngleValue(string propertyName, double value, out string error);

        /// <summary>
        ///     Whether the increment given for the named setting can be taken; else the error tells why.
        /// </summary>
        bool ValidateIncrementValue(string propertyName, double value, out string error);

        void SetCurrentTilt();
    }
}
