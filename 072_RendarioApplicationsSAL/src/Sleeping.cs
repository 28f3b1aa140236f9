/*
 * Pauses the calling thread for the given number of milliseconds and logs where the pause came
 * from.
 */
using System.Runtime.CompilerServices;
using System.Threading;

namespace Rendario.Applications.SAL
{
    public static class Sleeping
    {
        public static void Sleep(int sleepMsec, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string caller = null, [CallerFilePath] string filePath = null)
        {
            // Zero or negative durations return at once, without logging or sleeping.
            if (sleepMsec > 0)
            {
                SalLogger.Log($"Going to sleep for {sleepMsec}ms in '{caller}' ({filePath}:{lineNumber})");
                Thread.Sleep(sleepMsec);
            }
        }
    }
}
