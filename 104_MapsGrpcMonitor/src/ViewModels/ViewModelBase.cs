/*
 * Base for view models that raises PropertyChanged. CallerMemberName supplies the calling
 * property's name when none is passed, though MainWindowViewModel passes nameof explicitly.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace Maps.Grpc.Monitor.ViewModels
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
