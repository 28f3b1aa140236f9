/*
 * Removes a node from a workflow control's items after the user confirms in a Yes/No message box.
 * The parameter must be a two-element array holding the WorkflowControl and then the Node. Any
 * other shape makes CanExecute false and Execute do nothing. CanExecuteChanged is forwarded to
 * CommandManager.RequerySuggested, so WPF re-queries CanExecute on its own.
 */
using System;
using System.Windows;
using System.Windows.Input;
using UnifiedUI.Models;

namespace UnifiedUI.Controls.Commands
{
    public class NodeRemoveCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter)
        {

            if (parameter is object[] arguments 
                && arguments.Length == 2
                && arguments[0] is WorkflowControl
                && arguments[1] is Node node)
            {
                // Only nodes whose status is Default can be removed.
                return node.Status == NodeStatusEnum.Default;

            }

            return false;
        }

        public void Execute(object parameter)
        {
            if (parameter is object[] arguments 
                && arguments.Length == 2
                && arguments[0] is WorkflowControl workflowControl
                && arguments[1] is Node node) 
            {
                if (UUIMessageBox.Show(string.Concat("Do you want delete '", node.Name, "' Node?"),
                        "Removing a node",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    // With single selection, removing the first node asks the control to select
                    // index 1, the next node, before the removal shifts that node to index 0.
                    if (workflowControl.NodesSelectionMode == System.Windows.Controls.SelectionMode.Single
                        && (workflowControl.ItemsSource.IndexOf(node) == 0))
                    {
                        workflowControl.SetNodeContainerSelectedIndex(1);
                    }

                    workflowControl.ItemsSource.Remove(node);
                }

            }
        }
    }
}
