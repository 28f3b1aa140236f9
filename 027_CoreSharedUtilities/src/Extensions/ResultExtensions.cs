using System;
using Core.Shared.Utilities.Interfaces;


namespace Core.Shared.Utilities.Extensions
{
   /// <summary>
   /// Extensions for <see cref="Result" />.
   /// </summary>
   public static class ResultExtensions
   {
      /// <summary>
      /// Called when the result is a success.
      /// </summary>
      /// <typeparam name="T">The result value type.</typeparam>
      /// <param name="result">The result.</param>
      /// <param name="action">The action to execute.</param>
      /// <returns>The result itself.</returns>
      public static Result<T> OnSuccess<T>(this Result<T> result, Action action)
      {
         // An exception from the action propagates to the caller; the result is returned unchanged
         // for chaining.
         if(result.IsSuccess)
         {
            action();
         }

         return result;
      }

      /// <summary>
      /// Called when the result is a success.
      /// </summary>
      /// <typeparam name="T">The result value type.</typeparam>
      /// <param name="result">The result.</param>
      /// <param name="action">The action to execute with the result as a parameter.</param>
      /// <returns>The result itself.</returns>
      public static Result<T> OnSuccess<T>(this Result<T> result, Action<Result<T>> action)
      {
         // On failure the action is skipped and the same result instance is returned.
         if(result.IsFailure)
         {
            return result;
         }

         action(result);

         return result;
      }

      /// <summary>
      /// Called when the result is a failure.
      /// </summary>
      /// <typeparam name="T">The result value type.</typeparam>
      /// <param name="result">The result.</param>
      /// <param name="action">The action to execute with the result as a parameter.</param>
      /// <returns>The result itself.</returns>
      public static Result<T> OnFailure<T>(this Result<T> result, Action<Result<T>> action)
      {
         // On success the action is skipped; only failures reach it.
         if(result.IsSuccess)
         {
            return result;
         }

         action(result);

         return result;
      }

      /// <summary>
      /// Maps the value of a successful result into a new result type.
      /// </summary>
      /// <typeparam name="T">The type of the result.</typeparam>
      /// <typeparam name="TResult">The type of the resulting result.</typeparam>
      /// <param name="result">The result.</param>
      /// <param name="func">The function.</param>
      /// <returns>The resulting result.</returns>
      public static Result<TResult> Map<T, TResult>(this Result<T> result,
         Func<T, TResult> func)
      {
         // A failure carries its error into the new result type without calling func.
         if(result.IsFailure)
         {
            return Result.Fail<TResult>(result.Error);
         }

         // An exception thrown by func is not caught and propagates to the caller.
         return Result.Ok(func(result.Value));
      }
   }
}
