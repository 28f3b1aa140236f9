/*
 * Implements a command over two delegates. CanExecute casts the parameter to T and asks the
 * predicate. Execute casts it and starts InternalExecute, discarding the returned task. Subclasses
 * override InternalExecute, and RaiseCanExecuteChanged notifies listeners.
 */
using System;
using System.Threading.Tasks;
using Core.Shared.Utilities.Interfaces.MVVM;

namespace Core.Shared.Utilities.MVVM
{
   public class Command<T> : ICommandEx
   {
      public event EventHandler CanExecuteChanged;

      public Command(Action<T> executeAction, Func<T, bool> canExecutePredicate)
      {
         ExecuteAction = executeAction;
         CanExecutePredicate = canExecutePredicate;
      }
   
      protected virtual Task InternalExecute(T parameter)
      {
         ExecuteAction.Invoke(parameter);
         return Task.CompletedTask;
      }

      public bool CanExecute(object parameter)
      {
         return CanExecutePredicate.Invoke((T)parameter);
      }

      public void Execute(object parameter)
      {
         // The task is not awaited, so Execute returns as soon as InternalExecute yields. With
         // AsyncCommand that is before the asynchronous function completes.
         _ = InternalExecute((T)parameter);
      }

      public void RaiseCanExecuteChanged()
      {
         CanExecuteChanged?.Invoke(this, EventArgs.Empty);
      }

      Action<T> ExecuteAction { get; }
      Func<T, bool> CanExecutePredicate { get; }

      /// <inheritdoc />
      public bool IsExecuting { get; set; }
   }

   public sealed class Command : Command<object>
   {
      public Command(Action execute, Func<bool> canExecute) : 
         base(x => execute.Invoke(), x => canExecute.Invoke()) { }
   }
}
