// Stands in for an action of the xT server's object model: started when it is startable, it runs the work that the
// server does for it (on a worker when the call is asynchronous) and reports its state: executing, then finished,
// or failed when the work throws; a cancel or abort while it executes ends it as cancelled.
using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using XtAction = Rendario.XT.Common.gen.Action;

namespace Rendario.XT.ObjectModel
{
    public class ActionObject : XtAction
    {
        private const int NotStartable = unchecked((int)0x8000FFFF);
        private readonly System.Action work;
        private readonly object stateLock = new object();
        private enActionState state = enActionState.as_Idle;
        private bool isStartable = true;

        public ActionObject(string name, System.Action work)
        {
            Name = name;
            this.work = work ?? (() => { });
        }

        public event System.Action<enActionState> OnStateChanged;
        public event System.Action<bool> OnStartableChanged;
        public event System.Action<bool> OnCancellableChanged;
        public event System.Action<bool> OnAbortableChanged;
        public event System.Action<double> OnTimeoutChanged;
        public event System.Action<int> OnProgressChanged;
        public event System.Action OnFinished;
        public event System.Action<int> OnError;
        public event System.Action OnCancelled;
        public event System.Action OnAborted;
        public event System.Action<bool> OnSynchronizedChanged;

        public string Name { get; }

        public enActionState State
        {
            get { lock (stateLock) { return state; } }
        }

        public bool IsStartable
        {
            get { return isStartable; }
            set
            {
                isStartable = value;
                OnStartableChanged?.Invoke(value);
            }
        }

        public bool IsCancellable => State == enActionState.as_Executing;

        public bool IsAbortable => State == enActionState.as_Executing;

        public Conditions Conditions => null;

        public Parameters Parameters => null;

        public double TimeOutTime { get; set; }

        public double ExpectedExecutionTime { get; set; }

        public int Progress { get; private set; }

        public int MaximumEventsPerSecond { get; set; }

        public void Start(enCallType CallType)
        {
            if (!isStartable || State == enActionState.as_Executing)
            {
                throw new COMException($"The action '{Name}' cannot be started now", NotStartable);
            }

            ChangeState(enActionState.as_Executing);
            if (CallType == enCallType.ctAsynchronous)
            {
                Task.Run(new System.Action(Run));
            }
            else
            {
                Run();
            }
        }

        public void Cancel()
        {
            if (EndIfExecuting(enActionState.as_Cancelled))
            {
                OnCancelled?.Invoke();
            }
        }

        public void Abort()
        {
            if (EndIfExecuting(enActionState.as_Cancelled))
            {
                OnAborted?.Invoke();
            }
        }

        private void Run()
        {
            try
            {
                work();
            }
            catch (Exception e)
            {
                if (EndIfExecuting(enActionState.as_Failed))
                {
                    OnError?.Invoke(Marshal.GetHRForException(e));
                }

                return;
            }

            Progress = 100;
            OnProgressChanged?.Invoke(Progress);
            if (EndIfExecuting(enActionState.as_Finished))
            {
                OnFinished?.Invoke();
            }
        }

        private bool EndIfExecuting(enActionState endState)
        {
            lock (stateLock)
            {
                if (state != enActionState.as_Executing)
                {
                    return false;
                }

                state = endState;
            }

            OnStateChanged?.Invoke(endState);
            return true;
        }

        private void ChangeState(enActionState newState)
        {
            lock (stateLock)
            {
                state = newState;
            }

            OnStateChanged?.Invoke(newState);
        }
    }
}
