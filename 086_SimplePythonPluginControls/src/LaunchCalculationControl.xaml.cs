/*
 * Lets the user pick a folder of images and holds it in the DirectoryPath dependency property,
 * reporting each change through the DirectoryChanged event with the new path. Browsing sets
 * DirectoryPath, and so does any binding or code, so every route ends in the same change callback
 * and event. StartCommand, LiveMetricCommand and PluginControl are only stored here for the XAML
 * to bind to; this code never runs the commands.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using SimplePythonPlugin.Controls.Commands;
using SimplePythonPlugin.Controls.ValidationRules;
using System.Windows.Interop;
using System.IO.Pipes;
using UnifiedUI.Controls;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Automation.Peers;

namespace SimplePythonPlugin.Controls
{
    /// <summary>
    /// Carries the directory path as it stood when the change was reported; the path cannot be
    /// altered after construction.
    /// </summary>
    public class PathEventArgs
    {
        public string Path { get; private set; }
        public PathEventArgs(string path)
        {
            this.Path = path;
        }
    }

    /// <summary>
    /// Interaction logic for LaunchCalculationControl.xaml
    /// </summary>
    public partial class LaunchCalculationControl : UserControl
    {
        #region Variables & Constants

        /// <summary>
        /// Raised from the DirectoryPath change callback with this control as the sender.
        /// </summary>
        public event EventHandler<PathEventArgs> DirectoryChanged;

        #endregion

        /// <summary>
        /// Has no default and no change callback; it simply holds whatever control the host
        /// assigns.
        /// </summary>
        public static readonly DependencyProperty PluginControlProperty = DependencyProperty.Register("PluginControl", typeof(Control), typeof(LaunchCalculationControl));

        #region Constructors

        public LaunchCalculationControl()
        {
            InitializeComponent();

            DataContext = this;

            // Pushes the text box's initial text through its binding to the source, which also
            // runs any validation rules on that binding right after the control is built.
            ImgDirTextBox.GetBindingExpression(ActionTextBox.TextProperty).UpdateSource();
        }

        #endregion

        #region Properties

        public Control PluginControl
        {
            get => (Control)GetValue(PluginControlProperty);
            set => SetValue(PluginControlProperty, value);
        }


        /// <summary>
        /// Opens folder select dialog.
        /// </summary>
        private RelayCommand browseDirectoryFilesCommand;
        public RelayCommand BrowseDirectoryFilesCommand
        {
            get
            {
                if (browseDirectoryFilesCommand == null)
                {
                    // Created on first read and cached, so bindings always get the same command.
                    browseDirectoryFilesCommand = new RelayCommand(o => { BrowseDirectoryFiles(); });
                }

                return browseDirectoryFilesCommand;
            }
        }

        public static readonly DependencyProperty StartCommandProperty = DependencyProperty.Register("StartCommand", typeof(RelayCommand), typeof(LaunchCalculationControl));
        public RelayCommand StartCommand
        {
            get => (RelayCommand)GetValue(StartCommandProperty);
            set => SetValue(StartCommandProperty, value);
        }

        public static readonly DependencyProperty LiveMetricCommandProperty = DependencyProperty.Register("LiveMetricCommand", typeof(RelayCommand), typeof(LaunchCalculationControl));
        public RelayCommand LiveMetricCommand
        {
            get => (RelayCommand)GetValue(LiveMetricCommandProperty);
            set => SetValue(LiveMetricCommandProperty, value);
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// The default is an empty string, and WPF calls the callback only when the value really
        /// changes, so selecting the same folder again raises no DirectoryChanged.
        /// </summary>
        public static readonly DependencyProperty DirectoryPathProperty = DependencyProperty.Register("DirectoryPath", typeof(string), typeof(LaunchCalculationControl), new PropertyMetadata(string.Empty, DirectoryPath_PropertyChanged));
        public string DirectoryPath
        {
            get => (string)GetValue(DirectoryPathProperty);
            set => SetValue(DirectoryPathProperty, value);
        }

        private static void DirectoryPath_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LaunchCalculationControl control = d as LaunchCalculationControl;
            if(control != null)
            {
                // The property already holds the new value here; the null-conditional call makes
                // an event with no subscribers a no-op.
                control.DirectoryChanged?.Invoke(control, new PathEventArgs(control.DirectoryPath));
            }
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Open folder dialog select
        /// </summary>
        private void BrowseDirectoryFiles()
        {
            // Uses the Windows Forms folder dialog and lets the user create a new folder from it.
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.ShowNewFolderButton = true;
            dialog.Description = "Select folder with image(s)";
            // Only an OK result changes DirectoryPath; cancelling keeps the previous folder and
            // raises no event.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DirectoryPath = dialog.SelectedPath;
            }
        }

        #endregion
    }
}
