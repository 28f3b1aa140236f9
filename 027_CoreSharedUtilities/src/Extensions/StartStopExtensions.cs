using System;
using System.Collections.Generic;
using Core.Shared.Utilities.Interfaces.Services;


namespace Core.Shared.Utilities.Extensions
{
   /// <summary>
   /// Start/Stop extensions for collection of <see cref="IStartStop"/>.
   /// </summary>
   public static class StartStopExtensions
   {
      /// <summary>
      /// Starts all the items.
      /// </summary>
      /// <param name="items">The items to start.</param>
      /// <param name="description">The collection description used in possible exception to give some context.</param>
      /// <exception cref="InvalidOperationException"></exception>
      public static void Start(this IEnumerable<IStartStop> items, string description)
      {
         foreach(var item in items)
         {
            // Stops at the first item that fails to start. Items started before it are left
            // running and are not stopped here.
            if(!item.Start())
            {
               throw new InvalidOperationException("Can not start " + description + ", check logging.");
            }
         }
      }

      /// <summary>
      /// Stops all the items.
      /// </summary>
      /// <param name="items">The items to stop.</param>
      public static void Stop(this IEnumerable<IStartStop> items)
      {
         // Stops in enumeration order, the same order as Start. An exception from one item ends
         // the loop, and the remaining items are not stopped.
         foreach(var item in items)
         {
            item.Stop();
         }
      }
   }
}
