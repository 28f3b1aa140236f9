/*
 * Coordinates one owning process with client processes through two named system mutexes derived
 * from an id. The owner registers by creating both and fails if either already exists; clients
 * attach by opening them, retried until a timeout. Signals travel by who holds a mutex: the owner
 * holds the Started mutex to announce it is running, and a client holds the process mutex to ask
 * the owner to stop. Each side probes the other's hold with a one-millisecond wait.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Core.Shared.Utilities.Dispose;
using Core.Shared.Utilities.Interfaces.Dispose;
using Core.Shared.Utilities.Interfaces.Process;
using Core.Shared.Utilities.Tasks;

namespace Core.Shared.Utilities.Process
{
    public sealed class SingleInstance : DisposableObjectBase, ISingleInstanceOwner, ISingleInstanceClient
    {
        public static (bool IsRegistered, ISingleInstanceOwner Owner) Register(IDisposeStack disposeStack, string id)
        {
            var singleInstance = new SingleInstance(disposeStack, id);
            return (singleInstance.Register(), singleInstance);
        }

        public static (bool IsAttached, ISingleInstanceClient Client) Attach(IDisposeStack disposeStack, string id, TimeSpan timeout, Func<bool> cancelPredicate = null)
        {
            var singleInstance = new SingleInstance(disposeStack, id);
            return (RetryUtils.RetryUntil(singleInstance, x => x.Attach(), timeout, cancelPredicate), singleInstance);
        }

        private SingleInstance(IDisposeStack disposeStack, string id) : base(disposeStack)
        {
            Id = id;
        }

        private bool Register()
        {
            try
            {
                // Both mutexes are created unowned, so a later hold on either is a signal set only
                // by SetStarted or RequestToStop.
                ProcessMutex = DisposeStack.Push(new Mutex(false, ProcessMutexName, out var createdNew));
                if (!createdNew)
                {
                    // An existing mutex means another owner is registered, and the throw routes to
                    // the cleanup below.
                    throw new InvalidOperationException();
                }

                StartedMutex = DisposeStack.Push(new Mutex(false, StartedMutexName, out createdNew));
                if (!createdNew)
                {
                    throw new InvalidOperationException();
                }

                Owner = true;
                return true;
            }
            catch
            {
                // Both fields are passed to DisposeItem and set to null, so the instance keeps no
                // mutex after a failed registration.
                DisposeStack.DisposeItem(ProcessMutex);
                ProcessMutex = null;
                DisposeStack.DisposeItem(StartedMutex);
                StartedMutex = null;
                return false;
            }
        }

        private bool Attach()
        {
            try
            {
                // OpenExisting throws when the owner has not created the mutex yet. The catch then
                // returns false, so the retry in Attach's caller can try again.
                ProcessMutex = DisposeStack.Push(Mutex.OpenExisting(ProcessMutexName));
                StartedMutex = DisposeStack.Push(Mutex.OpenExisting(StartedMutexName));
                Owner = false;
                return true;
            }
            catch
            {
                DisposeStack.DisposeItem(ProcessMutex);
                ProcessMutex = null;
                DisposeStack.DisposeItem(StartedMutex);
                StartedMutex = null;
                return false;
            }
        }

        private bool RequestToStop()
        {
            try
            {
                // WaitOne without a timeout blocks until the mutex is free and then keeps it held,
                // which is the stop signal. Owners never request a stop.
                return !Owner && ProcessMutex.WaitOne();
            }
            catch
            {
                return false;
            }
        }

        private bool IsStopRequested()
        {
            if (!Owner)
            {
                return false;
            }

            try
            {
                // Failing to acquire within 1 ms means a client holds the mutex, so a stop was
                // requested. On success the mutex is released at once, so the probe leaves nothing
                // held.
                if (!ProcessMutex.WaitOne(1))
                {
                    return true;
                }

                ProcessMutex.ReleaseMutex();
                return false;
            }
            catch (AbandonedMutexException)
            {
                // The wait still acquired the mutex; let it go again. The client that held it had
                // asked to stop before it exited.
                ProcessMutex.ReleaseMutex();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool SetStarted()
        {
            try
            {
                // The owner acquires and keeps the Started mutex, and clients read that hold as
                // "running".
                return Owner && StartedMutex.WaitOne();
            }
            catch
            {
                return false;
            }
        }

        private bool IsStarted()
        {
            if (Owner)
            {
                return false;
            }

            try
            {
                // Mirrors IsStopRequested from the client side. If the owner exits while holding
                // the mutex, the wait throws AbandonedMutexException, which the catch turns into
                // false.
                if (!StartedMutex.WaitOne(1))
                {
                    return true;
                }

                StartedMutex.ReleaseMutex();
                return false;
            }
            catch
            {
                return false;
            }
        }

        private Mutex ProcessMutex { get; set; }
        private Mutex StartedMutex { get; set; }

        /// <summary>
        /// The Global prefix places the names in the machine-wide namespace, so processes in
        /// different sessions share them.
        /// </summary>
        private string ProcessMutexName => "Global\\" + Id;
        private string StartedMutexName => "Global\\" + Id + ".Started";

        private bool Owner { get; set; }

        #region ISingleInstanceOwner

        string ISingleInstanceOwner.Id => Id;

        bool ISingleInstanceOwner.SetStarted()
        {
            return SetStarted();
        }

        bool ISingleInstanceOwner.IsStopRequested()
        {
            return IsStopRequested();
        }

        bool ISingleInstanceOwner.WaitUntilStopRequested(TimeSpan timeout, Func<bool> cancelPredicate)
        {
            return RetryUtils.RetryUntil(this, x => x.IsStopRequested(), timeout, cancelPredicate);
        }

        #endregion

        #region ISingleInstanceClient

        string ISingleInstanceClient.Id => Id;

        bool ISingleInstanceClient.IsStarted()
        {
            return IsStarted();
        }

        bool ISingleInstanceClient.WaitUntilStarted(TimeSpan timeout, Func<bool> cancelPredicate)
        {
            return RetryUtils.RetryUntil(this, x => x.IsStarted(), timeout, cancelPredicate);
        }

        bool ISingleInstanceClient.RequestToStop()
        {
            return RequestToStop();
        }

        #endregion

        private string Id { get; }
    }
}
