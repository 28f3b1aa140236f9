namespace Applications.EpuD.UserInterface.ViewModels
{
    using System.ComponentModel;

    /// <summary>
    ///     The settings of an automated acquisition as the user enters them, each checked as it is typed.
    /// </summary>
    public interface IAcquisitionInputViewModel : INotifyDataErrorInfo, INotifyPropertyChanged
    {
        double StartAngle { get; set; }

        double StopAngle { get; set; }

        double AngularIncrement { get; set; }

        double TiltSpeed { get; set; }

        string Name { get; set; }

        bool IsNameEnabled { get; set; }
    }
}
