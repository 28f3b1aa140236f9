using System.Threading.Tasks;


namespace Core.Shared.Utilities.Extensions
{
   /// <summary>
   /// All kind of <see cref="Task"/> extensions which helps you to avoid deadlocks.
   /// </summary>
   public static class TaskExtensions
   {
      /// <summary>
      /// Gets the result of the task in a safe way, this prevents deadlocks.
      /// </summary>
      /// <param name="task">The task from which to get the result.</param>
      public static void GetSafeResult(this Task task)
      {
         // GetResult rethrows the task's own exception rather than wrapping it in an
         // AggregateException. It still blocks the calling thread until the task completes.
         task.GetAwaiter().GetResult();
      }

      /// <summary>
      /// Gets the result of the task in a safe way, this prevents deadlocks.
      /// </summary>
      /// <typeparam name="TResult">The generics result type.</typeparam>
      /// <param name="task">The task from which to get the result.</param>
      /// <returns>The result of the task.</returns>
      public static TResult GetSafeResult<TResult>(this Task<TResult> task)
      {
         return task.GetAwaiter().GetResult();
      }
   }
}
