/*
 * Opens windows for view models. Each view model type is mapped to a window type, and the window
 * is created through its parameterless constructor. It gets the view model as DataContext and is
 * shown modeless or modal. The constructor registers only ChannelDataViewModel.
 */
using Maps.Grpc.Monitor.ViewModels;
using Maps.Grpc.Monitor.Views;
using System;
using System.Collections.Generic;
using System.Windows;


namespace Maps.Grpc.Monitor.Services
{
    public class DialogService : IDialogService
    {
        private readonly Dictionary<Type, Type> dialogMappings;

        public DialogService()
        {
            dialogMappings = new Dictionary<Type, Type>();
            RegisterDialog<ChannelDataViewModel, ChannelDataView>();
        }

        public void RegisterDialog<TViewModel, TView>()
        {
            // Each view model type can be mapped once; a second registration throws instead of
            // replacing the window type.
            if (dialogMappings.ContainsKey(typeof(TViewModel)))
            {
                throw new InvalidOperationException($"{typeof(TViewModel)} is already registered.");
            }

            dialogMappings.Add(typeof(TViewModel), typeof(TView));
        }

        public bool? ShowWindow<TViewModel>() where TViewModel : ViewModelBase
        {
            // The view model type also needs a parameterless constructor here.
            TViewModel viewModel = Activator.CreateInstance(typeof(TViewModel)) as TViewModel;
            return Show(viewModel);
        }

        public bool? ShowDialog<TViewModel>() where TViewModel : ViewModelBase
        {
            TViewModel viewModel = Activator.CreateInstance(typeof(TViewModel)) as TViewModel;
            return Show(viewModel, true);
        }

        public bool? ShowWindow(ViewModelBase vm)
        {
            return Show(vm);
        }

        public bool? ShowDialog(ViewModelBase vm)
        {
            return Show(vm, true);
        }

        private bool? Show(ViewModelBase vm, bool isModal = false)
        {
            // The lookup uses the exact runtime type, so a subclass of a registered view model is
            // not found and throws.
            if (!dialogMappings.ContainsKey(vm.GetType()))
            {
                throw new ArgumentException($"No view registered for {vm.GetType()} viewmodel.");
            }

            var dialog = Activator.CreateInstance(dialogMappings[vm.GetType()]) as Window;
            dialog.DataContext = vm;

            if (isModal)
            {
                dialog.ShowDialog();
                // A modal show blocks until the window closes and returns its DialogResult; a
                // modeless show returns null at once.
                return dialog.DialogResult;
            }
            else
            {
                dialog.Show();
            }

            return null;
        }
    }
}
