/*
 * Modal offline login dialog that builds its login control through a factory once it has loaded,
 * giving the control the same DataContext so both bind to one view model. If the factory throws,
 * the exception is logged and the dialog shows an error through its ShowError and Error dependency
 * properties instead of the login control.
 */
using System;
using System.Windows;
using UnifiedUI.Controls;
using Applications.SciencesAppsShared.InfrastructureWpf.Controls;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Rendario.Applications.Common.Logging;
using System.Windows.Automation;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    /// <summary>
    /// Interaction logic for DMPOfflineLoginDialog.xaml
    /// </summary>
    public partial class DMPOfflineLoginDialog : UUIModal
    {
        private static readonly ILogMessage Log = new LogMessage(Constants.OriginatorId, typeof(DMPOfflineLoginDialog));

        private IDMPLoginUserControlFactory DMPLoginUserControlFactory { get; }

        public DMPOfflineLoginDialog(IDMPLoginUserControlFactory dmpLoginUserControlFactory)
        {
            DMPLoginUserControlFactory = dmpLoginUserControlFactory;

            InitializeComponent();

            // The control is created on Loaded rather than here, because DataContext is set by an
            // object initializer that runs only after this constructor returns.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Detaching first makes the control creation run once, even if Loaded fires again.
            Loaded -= OnLoaded;
            try
            {
                // If the factory throws, DMPLoginViewAvailable keeps its false default and the
                // catch below sets the error state.
                DMPLoginView = DMPLoginUserControlFactory.CreateLoginControl(DataContext);
                DMPLoginViewAvailable = true;
            }
            catch (Exception exception)
            {
                Log.Developer1.Warning($"Can not retrieve DMP Login UserControl. {exception}");
                Error = "DMP Login UI is not available";
                ShowError = true;
            }
        }

        #region DP

        /// <summary>
        /// DMPLoginView is typed as object with no metadata, so it starts as null until the factory
        /// returns a control.
        /// </summary>
        private static DependencyProperty DMPLoginViewProperty { get; } =
            DependencyProperty.Register(nameof(DMPLoginView), typeof(object), typeof(DMPOfflineLoginDialog));

        public object DMPLoginView
        {
            get => GetValue(DMPLoginViewProperty);
            set => SetValue(DMPLoginViewProperty, value);
        }
            
        /// <summary>
        /// This starts false and becomes true only after the factory has returned a control.
        /// </summary>
        private static DependencyProperty DMPLoginViewAvailableProperty { get; } =
            DependencyProperty.Register(nameof(DMPLoginViewAvailable), typeof(bool), typeof(DMPOfflineLoginDialog), new PropertyMetadata(false));

        public bool DMPLoginViewAvailable
        {
            get => (bool)GetValue(DMPLoginViewAvailableProperty);
            set => SetValue(DMPLoginViewAvailableProperty, value);
        }

        private static DependencyProperty ShowErrorProperty { get; } =
            DependencyProperty.Register(nameof(ShowError), typeof(bool), typeof(DMPOfflineLoginDialog), new PropertyMetadata(false));

        public bool ShowError
        {
            get => (bool)GetValue(ShowErrorProperty);
            set => SetValue(ShowErrorProperty, value);
        }

        private static DependencyProperty ErrorProperty { get; } =
            DependencyProperty.Register(nameof(Error), typeof(string), typeof(DMPOfflineLoginDialog), new PropertyMetadata(string.Empty));

        public string Error
        {
            get => (string)GetValue(ErrorProperty);
            set => SetValue(ErrorProperty, value);
        }

        #endregion
    }
}
