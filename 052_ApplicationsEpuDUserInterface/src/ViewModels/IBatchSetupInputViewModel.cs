namespace Applications.EpuD.UserInterface.ViewModels
{
    using System.ComponentModel;

    /// <summary>
    ///     The name of the next batch position, checked as it is typed.
    /// </summary>
    public interface IBatchSetupInputViewModel : INotifyDataErrorInfo, INotifyPropertyChanged
    {
        string Name { get; set; }
    }
}
