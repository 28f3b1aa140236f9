namespace Rendario.Applications.SAL
{
   using System.Runtime.CompilerServices;
   using System.Threading;

   /// <summary>
   /// Helper for logged thread sleeps
   /// </summary>
   public static class Sleeping
   {
      /// <summary>
      /// Logs the caller and suspends the current thread for the given time.
      /// </summary>
      /// <param name="sleepMsec">Time to sleep in milliseconds; nothing happens if not positive</param>
      /// <param name="lineNumber">Line number of the caller</param>
      /// <param name="caller">Name of the calling member</param>
      /// <param name="filePath">Source file of the caller</param>
      public static void Sleep(int sleepMsec, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string caller = null, [CallerFilePath] string filePath = null)
      {
         // Zero or negative durations return at once and write no log line.
         if (sleepMsec > 0)
         {
            // The caller details are filled in by the compiler, so the log shows where each sleep
            // came from.
            SalLogger.Log(string.Format("Going to sleep for {0}ms in '{1}' ({2}:{3})", sleepMsec, caller, filePath, lineNumber));
            Thread.Sleep(sleepMsec);
         }
      }
   }
}
