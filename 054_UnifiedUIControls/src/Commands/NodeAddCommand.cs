using System;
using System.Windows.Input;
using UnifiedUI.Controls.CommandParameters;

namespace UnifiedUI.Controls.Commands
{
    /// <summary>
    /// Expects a NodeAddCommandParameter and inserts its node into the workflow at its index.
    /// </summary>
    public class NodeAddCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter)
        {
            return parameter is NodeAddCommandParameter argument
                && argument.Node != null
                && argument.WorkflowControl?.ItemsSource != null
                && argument.NodeIndex >= 0
                && argument.NodeIndex <= argument.WorkflowControl.ItemsSource.Count;
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                var argument = (NodeAddCommandParameter)parameter;
                argument.WorkflowControl.ItemsSource.Insert(argument.NodeIndex, argument.Node);
            }
        }
    }
}
