using System.Threading;
using System.Runtime.CompilerServices;

namespace Rendario.Applications.SAL
{
   /// <summary>
   /// Sleep helper that leaves a trace in the implementation log of who waited, for how long and
   /// from where.
   /// </summary>
   public static class Sleeping
   {
      /// <summary>
      /// Sleeps sleepMsec milliseconds.
      /// </summary>
      /// <param name="sleepMsec"></param>
      /// <param name="lineNumber">Line number from where this function is called. You don't need to pass anything here. It is filled by the compiler.</param>
      /// <param name="caller">Caller from where this function is called. You don't need to pass anything here. It is filled by the compiler.</param>
      /// <param name="filePath">File path from where this function is called. You don't need to pass anything here. It is filled by the compiler.</param>
      public static void Sleep(int sleepMsec,
         [CallerLineNumber] int lineNumber = 0,
         [CallerMemberName] string caller = null,
         [CallerFilePath] string filePath = null)
      {
         // Zero or negative durations return at once, without logging and without calling
         // Thread.Sleep.
         if (sleepMsec > 0)
         {
            // The caller name, file and line come from the compiler-filled optional parameters, so
            // callers should not pass them.
            SalLogger.Log($"Going to sleep for {sleepMsec}ms in '{caller}' ({filePath}:{lineNumber})");
            Thread.Sleep(sleepMsec);
         }
      }
   }
}
