/*
 * Modal login dialog that asks an injected factory for the login view and exposes the outcome
 * through dependency properties that its XAML can bind to. The factory is called in the Loaded
 * handler, not in the constructor. If the call succeeds, the view is stored and
 * DMPLoginViewAvailable is set to true. If the factory throws, the exception is logged,
 * DMPLoginViewAvailable stays false, and an error message is shown in its place.
 */
using System;
using System.Windows;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Rendario.Applications.Common.Logging;
using UnifiedUI.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Dialogs
{
    public partial class DMPLoginDialog : UUIModal
    {
        private static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(DMPLoginDialog));

        /// <summary>
        /// Registered without metadata, so DMPLoginView defaults to null until the factory
        /// succeeds.
        /// </summary>
        private static DependencyProperty DMPLoginViewProperty { get; } =
            DependencyProperty.Register(nameof(DMPLoginView), typeof(object), typeof(DMPLoginDialog));

        private static DependencyProperty DMPLoginViewAvailableProperty { get; } =
            DependencyProperty.Register(nameof(DMPLoginViewAvailable), typeof(bool), typeof(DMPLoginDialog), new PropertyMetadata(false));

        private static DependencyProperty ShowErrorProperty { get; } =
            DependencyProperty.Register(nameof(ShowError), typeof(bool), typeof(DMPLoginDialog), new PropertyMetadata(false));

        private static DependencyProperty ErrorProperty { get; } =
            DependencyProperty.Register(nameof(Error), typeof(string), typeof(DMPLoginDialog), new PropertyMetadata(string.Empty));

        private IDMPLoginUserControlFactory DMPLoginUserControlFactory { get; }

        public object DMPLoginView
        {
            get => GetValue(DMPLoginViewProperty);
            set => SetValue(DMPLoginViewProperty, value);
        }

        public bool DMPLoginViewAvailable
        {
            get => (bool)GetValue(DMPLoginViewAvailableProperty);
            set => SetValue(DMPLoginViewAvailableProperty, value);
        }

        public bool ShowError
        {
            get => (bool)GetValue(ShowErrorProperty);
            set => SetValue(ShowErrorProperty, value);
        }

        public string Error
        {
            get => (string)GetValue(ErrorProperty);
            set => SetValue(ErrorProperty, value);
        }

        public DMPLoginDialog(IDMPLoginUserControlFactory dmpLoginUserControlFactory)
        {
            DMPLoginUserControlFactory = dmpLoginUserControlFactory;
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // The handler unsubscribes first, so the factory runs at most once even if the dialog
            // raises Loaded again.
            Loaded -= OnLoaded;
            try
            {
                DMPLoginView = DMPLoginUserControlFactory.CreateLoginControl();
                DMPLoginViewAvailable = true;
            }
            catch (Exception exception)
            {
                // Any exception from the factory is caught here, so a failing factory never stops
                // the dialog from loading; the dialog shows the fixed error text instead of the
                // login view.
                Log.Developer1.Warning($"Can not retrieve DMP Login UserControl. {exception}");
                Error = "DMP Login UI is not available";
                ShowError = true;
            }
        }
    }
}
