using System.Threading;

namespace Rendario.Applications.Common.Types
{
    public static class Executor
    {
        /// <summary>
        /// Generic pattern to run an action on a Multi-Threaded Apartment (MTA).
        /// Executes the delegate in-line when already on an MTA thread.
        /// </summary>
        public static void RunInMTA(ThreadStart action)
        {
            // A new thread is created only when the caller is in the other apartment; the caller
            // blocks on Join until the action finishes. Exceptions thrown on the worker thread are
            // not passed back to the caller.
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.MTA)
            {
                var workerThread = new Thread(action);
                workerThread.SetApartmentState(ApartmentState.MTA);
                workerThread.Start();
                workerThread.Join();
            }
            else
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Mirrors RunInMTA for a Single-Threaded Apartment, for example for COM objects or UI
        /// components that need STA.
        /// </summary>
        public static void RunInSTA(ThreadStart action)
        {
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                var workerThread = new Thread(action);
                workerThread.SetApartmentState(ApartmentState.STA);
                workerThread.Start();
                workerThread.Join();
            }
            else
            {
                action.Invoke();
            }
        }
    }
}
