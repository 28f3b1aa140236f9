/*
 * Pairs view-model types with view types, then opens a view by view-model type or instance as a
 * window or dialog, returning a nullable bool.
 */
using Maps.Grpc.Monitor.ViewModels;

namespace Maps.Grpc.Monitor.Services
{
    public interface IDialogService
    {
        void RegisterDialog<TViewModel, TView>();

        bool? ShowWindow<TViewModel>() where TViewModel : ViewModelBase;

        bool? ShowDialog<TViewModel>() where TViewModel : ViewModelBase;

        bool? ShowWindow(ViewModelBase vm);

        bool? ShowDialog(ViewModelBase vm);
    }
}
