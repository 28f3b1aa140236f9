/*
 * Lets the user choose a Python script through an open-file dialog and holds the chosen path in
 * the PythonScriptPath dependency property, with an edit command that opens that script in a text
 * editor. The constructor makes the control its own data context and pushes the text box's current
 * text through its binding. It then records the resulting path as the fallback folder for the
 * dialog. Every change to the path, whether typed, browsed or arriving through
 * BindPythonScriptPath, runs PythonScriptChanged. That requery keeps the edit command's enabled
 * state in step with whether the path names an existing .py file.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Win32;
using System.IO;
using SimplePythonPlugin.Controls.Commands;
using SimplePythonPlugin.Properties;
using SimplePythonPlugin.Helpers;

namespace SimplePythonPlugin.Controls
{
    /// <summary>
    /// Interaction logic for BrowsePythonScriptControl.xaml
    /// </summary>
    public partial class BrowsePythonScriptControl : UserControl
    {
        private SimplePython config = SimplePython.Default;

        public BrowsePythonScriptControl()
        {
            InitializeComponent();

            // Bindings declared in the XAML resolve against this control's own properties, such as
            // the commands and PythonScriptPath.
            DataContext = this;
            PythonScriptPathTextBox.GetBindingExpression(UnifiedUI.Controls.ActionTextBox.TextProperty).UpdateSource();

            // Captured once here, so later path changes do not alter it, and the dialog can still
            // open in this folder when the current path no longer exists.
            DefaultScriptFullPath = PythonScriptPath;
        }

        /// <summary>
        /// Command to browse full path to python script.
        /// </summary>
        private RelayCommand browsePythonCmd;
        public RelayCommand BrowsePythonCommand
        {
            get
            {
                // Created on first read and cached, so every binding that reads the property gets
                // the same command instance.
                if (browsePythonCmd == null)
                {
                    browsePythonCmd = new RelayCommand(o => { BrowsePython(); });
                }

                return browsePythonCmd;
            }
        }

        /// <summary>
        /// Edit command is enabled when the python script path points to an existing .py file.
        /// </summary>
        private bool IsEditCommandEnabled(object arg)
        {
            // The null check comes first so EndsWith cannot throw; EndsWith is case-sensitive, so
            // "run.PY" leaves the command disabled even if the file exists.
            return PythonScriptPath != null && PythonScriptPath.EndsWith(".py") && File.Exists(PythonScriptPath);
        }

        /// <summary>
        /// Command to edit python script.
        /// </summary>
        public RelayCommand editCommand;
        public RelayCommand EditCommand
        {
            get
            {
                if (editCommand == null)
                {
                    // WPF re-evaluates the predicate only on a command requery, which
                    // PythonScriptChanged forces whenever the path changes.
                    editCommand = new RelayCommand(o => { EditPythonScript(); }, arg => IsEditCommandEnabled(arg));
                }

                return editCommand;
            }
        }

        private void EditPythonScript()
        {
            TextEditorHelper.LaunchTextEditor(this.PythonScriptPath);
        }

        /// <summary>
        /// Open file dialog to select python script
        /// </summary>
        private void BrowsePython()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = "*.py";
            dialog.Filter = "Python Script (*.py)|*.py";
            dialog.Multiselect = false;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;

            // Picks the start folder: for example, if the current path "C:\a\x.py" is missing and
            // the default is "C:\b\y.py", the dialog opens in "C:\b"; with neither, it keeps its
            // own default folder.
            if(!string.IsNullOrWhiteSpace(this.PythonScriptPath) && File.Exists(this.PythonScriptPath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(this.PythonScriptPath);
            }
            else if (!string.IsNullOrWhiteSpace(this.DefaultScriptFullPath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(this.DefaultScriptFullPath);
            }

            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true counts as a selection;
            // cancelling leaves the existing path untouched.
            if (result.HasValue && result.Value == true)
            {
                // Setting the dependency property raises PythonScriptChanged and, under a two-way
                // binding, writes the path back to its source.
                this.PythonScriptPath = dialog.FileName;
            }
        }

        /// <summary>
        /// Default python script path.
        /// </summary>
        public string DefaultScriptFullPath { get; set; }

        /// <summary>
        /// Python script dependency property.
        /// </summary>
        public string PythonScriptPath
        {
            get { return (string)this.GetValue(PythonScriptPathProperty); }
            set { this.SetValue(PythonScriptPathProperty, value); }
        }

        /// <summary>
        /// Replaces any existing binding on PythonScriptPath with a two-way binding to the named
        /// property of dataBinding, so browsed or typed paths flow back to that object and its
        /// changes show here.
        /// </summary>
        internal void BindPythonScriptPath(object dataBinding, string propertyBinding)
        {
            var binding = new Binding(propertyBinding);
            binding.Mode = System.Windows.Data.BindingMode.TwoWay;
            binding.Source = dataBinding;
            this.SetBinding(PythonScriptPathProperty, binding);
        }


        /// <summary>
        /// No default value is given, so the path starts as null until a binding or the user sets
        /// it.
        /// </summary>
        public static readonly DependencyProperty PythonScriptPathProperty = DependencyProperty.Register("PythonScriptPath", typeof(string), typeof(BrowsePythonScriptControl), new PropertyMetadata(PythonScriptChanged));

        private static void PythonScriptChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrowsePythonScriptControl control;
            if((control = d as BrowsePythonScriptControl) != null)
            {
                // Reading EditCommand creates the command if nothing has asked for it yet, so the
                // requery always has a target.
                control.EditCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
