/*
 * ICommand that forwards Execute and CanExecute to delegates, and a null canExecute means always
 * enabled. CanExecuteChanged subscribes to CommandManager.RequerySuggested, so WPF re-queries
 * CanExecute on its own schedule or after InvalidateRequerySuggested.
 */
using System;
using System.Windows.Input;


namespace Maps.Grpc.Monitor;
public class RelayCommand : ICommand
{
	private readonly Action<object> execute;
	private readonly Func<object, bool> canExecute;

	public event EventHandler? CanExecuteChanged
	{
		add { CommandManager.RequerySuggested += value; }
		remove { CommandManager.RequerySuggested -= value; }
	}

	public RelayCommand( Action<object> execute, Func<object, bool> canExecute = null)
	{
		this.execute = execute;
		this.canExecute = canExecute;
	}

	public bool CanExecute( object parameter)
	{
		return this.canExecute == null || this.canExecute(parameter);
	}

	public void Execute(object parameter)
	{
		this.execute(parameter);
	}
}
