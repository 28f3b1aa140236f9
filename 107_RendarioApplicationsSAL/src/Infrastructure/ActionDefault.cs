using System;
namespace Rendario.Applications.SAL.Infrastructure
{
   /// <summary>
   /// Synchronous action base: Start runs the callback inline and steps State through RUNNING,
   /// FINISHED and IDLE. It starts out not startable.
   /// </summary>
   public class ActionDefault : IsAvailableDefault, IAction
   {
       protected ActionState state;
       protected Action startNotification;
       protected bool isStartable =  false;
       protected string name = string.Empty;

       /// <summary>
       /// startNotification is required, because Start calls it without a null check.
       /// </summary>
       public ActionDefault(Action startNotification)
       {
           if (startNotification == null)
           {
               throw new ArgumentNullException("startNotification must not be null");
           }

           state = ActionState.IDLE;
           this.startNotification = startNotification;
           // isStartable already defaults to false, so this raises no event. It still lets
           // overrides of SetIsStartable, such as the hint setup, run during construction.
           SetIsStartable(false);
       }

       #region IAction Members.

       /// <summary>
       /// Executes the action.
       /// </summary>
       public void Start()
       {
           // Start does not check IsStartable, only IsAvailable.
           if (!IsAvailable)
               throw new InvalidOperationException("Operation not available on this platform");

           // If startNotification throws, the exception goes to the caller and State returns to
           // IDLE.
           State = ActionState.RUNNING;
           try
           {
               startNotification();
               // FINISHED and IDLE are set one after the other, so subscribers see both transitions
               // while the state ends at IDLE.
               State = ActionState.FINISHED;
           }
           finally
           {
               State = ActionState.IDLE;
           }
       }

       /// <summary>
       /// Returns True if the Action can be executed.
       /// </summary>
       /// <remarks>
       /// This function can return False if the action is already running or to indicate that another precondition is not satisfied at the moment.
       /// </remarks>
       public bool IsStartable
       {
           get
           {
               // Is false whenever the action is unavailable, whatever the stored flag says.
               return isStartable && IsAvailable;
           }
       }

       public event EventHandler<EventArgs<bool>> IsStartableChanged;
       protected void OnIsStartableChanged(Rendario.EventArgs<bool> e)
       {
           if (this.IsStartableChanged != null)
               this.IsStartableChanged(this, e);
       }

       public event EventHandler<EventArgs<ActionState>> StateChanged;
       protected void OnStateChanged(Rendario.EventArgs<ActionState> e)
       {
           if (this.StateChanged != null)
               this.StateChanged(this, e);
       }

       /// <summary>
       /// Gets the state of the action object (free, running, completed)
       /// </summary>
       public ActionState State
       {
           get
           {
               return state;
           }
           set
           {
               // The state change event is only generated on remote implementations to keep track of
               // the locally executed Start procedure.
               if (state != value)
               {
                   state = value;
                   OnStateChanged(new EventArgs<ActionState>(state));
               }
           }
       }

       #endregion

       /// <summary>
       /// Sets the IsStartable flag. For derived classes that need to override this method to
       /// control when IsStartable value changes.
       /// This method was virtualized because there are certain cases when another action can disable this action.
       /// </summary>
       /// <param name="isStartable"></param>
       public virtual void SetIsStartable(bool isStartable)
       {
           // The IsStartableChanged event will be sent to SAL clients only when the
           // value of IsStartable actually changes.
           bool wasStartable = this.IsStartable;
           this.isStartable = isStartable;
           if (this.IsStartable != wasStartable)
           {
               // Notify SAL client only when the value of IsStartable actually changes.
               OnIsStartableChanged(new EventArgs<bool>(this.isStartable));
           }
       }
   }
}
