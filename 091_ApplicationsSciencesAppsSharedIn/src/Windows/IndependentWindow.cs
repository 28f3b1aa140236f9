using System;
using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Windows
{
    /// <summary>
    /// Shows a window of type <typeparamref name="TWindow"/> over the main window, created on the main
    /// window's dispatcher the first time it is shown and kept until the owner closes.
    /// </summary>
    public abstract class IndependentWindow<TWindow> where TWindow : Window, new()
    {
        private Window MainWindow { get; }

        protected TWindow Window { get; private set; }

        protected IndependentWindow(Window mainWindow)
        {
            MainWindow = mainWindow;
        }

        protected void InvokeOnDispatcher(Action action)
        {
            MainWindow.Dispatcher.Invoke(action);
        }

        protected void ShowWindow(object dataContext)
        {
            InvokeOnDispatcher(() =>
            {
                if (Window == null)
                {
                    Window = new TWindow { Owner = MainWindow };
                }
                Window.DataContext = dataContext;
                Window.Show();
            });
        }

        protected void HideWindow()
        {
            InvokeOnDispatcher(() => Window?.Hide());
        }
    }
}
