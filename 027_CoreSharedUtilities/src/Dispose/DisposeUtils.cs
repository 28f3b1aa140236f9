using System;


namespace Core.Shared.Utilities.Dispose
{
   /// <summary>
   /// Utils for the <see cref="IDisposable"/> interface.
   /// </summary>
   public static class DisposeUtils
   {
      /// <summary>
      /// Tries to dispose the supplied instance.
      /// </summary>
      /// <typeparam name="T">The object type.</typeparam>
      /// <param name="instance">The instance.</param>
      /// <returns>True when the instance has implemented the <see cref="IDisposable"/> interface or false.</returns>
      public static bool TryDispose<T>(this T instance) where T : class
      {
         // Returns false for null and for instances that are not IDisposable. Exceptions from
         // Dispose propagate.
         if(!(instance is IDisposable) || instance == null)
         {
            return false;
         }

         var disposable = instance as IDisposable;
         disposable.Dispose();

         return true;
      }
   }
}
