namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using Rendario.Applications.SAL.OM;

  /// <summary>
  /// A class representing a Object Model Parameter Boolean
  /// </summary>
  public class ObjectModelParameterBoolean : ObjectModelObject, IParameterBoolean
  {
    /// <summary>
    /// Holds the actual value
    /// </summary>
    private bool actualValue;

    /// <summary>
    /// Object used for locking access to actual value
    /// </summary>
    protected object lockObject = new object();

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    public ObjectModelParameterBoolean(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="lockObject">Object used for locking access to actual value</param>
    public ObjectModelParameterBoolean(ISessionInformation sessionInfo, string objectName, object lockObject)
      : base(sessionInfo, objectName)
    {
      // Passing a lock shared with other parameters makes their reads and writes mutually
      // exclusive. A null lock makes every access throw.
      this.lockObject = lockObject;
    }

    /// <summary>
    /// Raised when the accessibility of the parameter changes
    /// </summary>
    public event EventHandler<Rendario.EventArgs<AccessType>> AccessibleChanged
    {
      // Handlers passed to add are discarded, so AccessibleChanged never reaches a subscriber.
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Raised when the actual value changes.
    /// </summary>
    public event System.EventHandler<Rendario.EventArgs<bool>> ActualValueChanged;

    /// <summary>
    /// Gets the Actual value as a Boolean.
    /// </summary>
    public bool ActualValue
    {
      get
      {
        lock (this.lockObject)
        {
          return this.actualValue;
        }
      }

      set
      {
        // Only a real change raises the event; setting the current value again stays silent.
        bool changed = false;

        lock (this.lockObject)
        {
          if (this.actualValue != value)
          {
            // The compare and the write happen under the lock, so two concurrent writers cannot
            // both report the same change.
            this.actualValue = value;
            changed = true;
          }
        }

        if (changed)
        {
          // The handler runs outside the lock, so it cannot deadlock against a reader. Copying the
          // delegate first guards against an unsubscribe between the null check and the call.
          EventHandler<Rendario.EventArgs<bool>> handler = this.ActualValueChanged;
          if (handler != null)
          {
            // The new value is passed rather than re-read, so a later write cannot show up in this
            // event.
            handler.Invoke(this, new EventArgs<bool>(value));
          }
        }
      }
    }
  }
}
