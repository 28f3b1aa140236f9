using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Windows
{
    /// <summary>
    /// A window that runs on a user-interface thread of its own, so that it stays responsive while
    /// the main window's thread is busy (a splash screen during start-up, the startup checks).
    /// </summary>
    public abstract class IndependentWindow<TWindow>
        where TWindow : Window, new()
    {
        private readonly Window _mainWindow;

        protected IndependentWindow(Window mainWindow)
        {
            _mainWindow = mainWindow;
        }

        /// <summary>
        /// The window, created on its own thread by the first <see cref="ShowWindow"/>.
        /// </summary>
        protected TWindow Window { get; private set; }

        /// <summary>
        /// Shows the window with the given data context; the first call creates the window and its thread.
        /// </summary>
        protected void ShowWindow(object dataContext)
        {
            if (Window != null)
            {
                InvokeOnDispatcher(() =>
                {
                    Window.DataContext = dataContext;
                    Window.Show();
                });
                return;
            }

            using (var shown = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    Window = new TWindow { DataContext = dataContext, WindowStartupLocation = WindowStartupLocation.CenterScreen };
                    Window.Show();
                    shown.Set();
                    Dispatcher.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                shown.Wait();
            }
        }

        /// <summary>
        /// Hides the window and brings the main window to the front.
        /// </summary>
        protected void HideWindow()
        {
            InvokeOnDispatcher(() => Window.Hide());
            _mainWindow?.Dispatcher.BeginInvoke(new Action(() => _mainWindow.Activate()));
        }

        /// <summary>
        /// Runs the action on the window's thread and waits for it; nothing runs before the window exists.
        /// </summary>
        protected void InvokeOnDispatcher(Action action)
        {
            Window?.Dispatcher.Invoke(action);
        }
    }
}
