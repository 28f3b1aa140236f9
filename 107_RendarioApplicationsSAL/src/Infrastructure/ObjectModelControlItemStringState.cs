namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using Rendario.Applications.SAL;

  /// <summary>
  /// Class for representing objects in the object model though the use of the SAL Framework with respect to a string state
  /// </summary>
  public class ObjectModelControlItemStringState : ObjectModelObject
  {
    /// <summary>
    /// The display name of the state.
    /// (m_eStateParameterI) on the Instrument.
    /// Used with display name of the item and persisting the data.
    /// </summary>
    public string state = "Unknown";

    /// <summary>
    /// A list of display names (string) for each state.
    /// </summary>
    private IList<string> availableStates = new List<string>() { "Unknown" };

    /// <summary>
    /// Initializes a new instance of the ObjectModelControlItemStringState class
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    public ObjectModelControlItemStringState(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    /// <summary>
    /// Initializes a new instance of the ObjectModelControlItemStringState class
    /// </summary>
    /// <param name="objectModelObject">Object Model Object</param>
    /// <param name="objectName">Name of Object</param>
    public ObjectModelControlItemStringState(object objectModelObject, string objectName)
      : base(objectModelObject, objectName)
    {
    }

    /// <summary>
    /// Raised when the IsControllable property changes.
    /// </summary>
#pragma warning disable 67
    private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;
#pragma warning restore 67

    /// <summary>
    /// Raised when the IsControllable property changes.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged
    {
      // The handler is neither stored nor forwarded to the private controllableChanged field, so
      // it is never called.
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Raised when the state changes.
    /// </summary>
#pragma warning disable 67
    private event EventHandler<Rendario.EventArgs<string>> stateChanged;
#pragma warning restore 67

    /// <summary>
    /// Raised when the state changes.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<string>> StateChanged
    {
      // StateChanged handlers are discarded, and setting State raises nothing.
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Raised when the list of allowed states changes.
    /// </summary>
#pragma warning disable 67
    private event EventHandler<Rendario.EventArgs<IList<string>>> allowedStatesChanged;
#pragma warning restore 67

    /// <summary>
    /// Raised when the list of allowed states changes.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<IList<string>>> AllowedStatesChanged
    {
      // AllowedStates never changes, so handlers added here are discarded.
      add
      {
      }

      remove
      {
      }
    }

    /// <summary>
    /// Gets or sets the state of the object.
    /// </summary>
    public virtual string State
    {
      get
      {
        return this.state;
      }

      // Any string is accepted, including null or one missing from AvailableStates; nothing is
      // validated and no event is raised.
      set
      {
        this.state = value;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the value is controllable.
    /// Use to determine whether this value can be changed (or not) via SAL.
    /// </summary>
    public virtual bool IsControllable
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Gets the currently available states.
    /// </summary>
    public virtual IList<string> AvailableStates
    {
      get
      {
        // The live list is returned, so a caller that adds to it changes what every later caller
        // sees.
        return this.availableStates;
      }
    }

    /// <summary>
    /// Gets a string[] representing the available states of the SS
    /// </summary>
    public virtual IList<string> AllowedStates
    {
      get
      {
        // Returns the same list instance as AvailableStates, so both properties always agree.
        return this.availableStates;
      }
    }

    /// <summary>
    /// Called when the controllable property changes
    /// </summary>
    /// <param name="controllable">A Boolean representing whether the component is controllable or not</param>
    private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
    {
    }

    /// <summary>
    /// Called when the state changes
    /// </summary>
    /// <param name="state">A string representing the new state of the object</param>
    private void ObjectModelControlItemFloat_StateChanged(string state)
    {
    }

    /// <summary>
    /// Fired when the available states changes
    /// </summary>
    /// <param name="states">A string[] containing the new available states of the object</param>
    private void ObjectModelControlItemFloat_OnAllowedStatesChanged(string[] states)
    {
    }
  }
}
