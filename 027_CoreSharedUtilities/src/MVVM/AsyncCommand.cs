/*
 * Adapts Command to asynchronous work. The base gets a no-op action, and InternalExecute is
 * overridden to await the supplied function. The non-generic form wraps parameterless delegates
 * and ignores the command parameter.
 */
using System;
using System.Threading.Tasks;

namespace Core.Shared.Utilities.MVVM
{
   public class AsyncCommand<T> : Command<T>
   {
      public AsyncCommand(Func<T, Task> asyncFunction, Func<T, bool> canExecutePredicate) :
         base(x => { }, canExecutePredicate)
      {
         AsyncFunction = asyncFunction;
      }

      /// <inheritdoc />
      protected override async Task InternalExecute(T parameter)
      {
         await AsyncFunction.Invoke(parameter);
      }

      Func<T, Task> AsyncFunction { get; }
   }

   public sealed class AsyncCommand : AsyncCommand<object>
   {
      public AsyncCommand(Func<Task> asyncFunction, Func<bool> canExecute) : 
         base(x => asyncFunction.Invoke(), x => canExecute.Invoke()) { }
   }
}
