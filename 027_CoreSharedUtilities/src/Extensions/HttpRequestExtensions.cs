/*
 * Stores a per-request timeout in the request's Properties under one fixed key, and reads it back
 * from there.
 */
using System;
using System.Net.Http;


namespace Core.Shared.Utilities.Extensions
{
   public static class HttpRequestExtensions
   {
      private static string TimeoutPropertyKey { get; } = "RequestTimeout";

      public static void SetTimeout(this HttpRequestMessage request,
         TimeSpan timeout)
      {
         if(request == null)
         {
            throw new ArgumentNullException(nameof(request));
         }
         request.Properties[TimeoutPropertyKey] = timeout;
      }

      public static TimeSpan? GetTimeout(this HttpRequestMessage request)
      {
         if(request == null)
         {
            throw new ArgumentNullException(nameof(request));
         }

         // Returns null when no timeout was set, or when the value under that key is not a
         // TimeSpan, for example one written by other code.
         if(request.Properties.TryGetValue(TimeoutPropertyKey, out var value) && 
            value is TimeSpan timeSpan)
         {
            return timeSpan;
         }

         return null;
      }
   }
}
