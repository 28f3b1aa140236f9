namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using Rendario.Applications.SAL;

  /// <summary>
  /// This class represents the available methods for instrument persistence in replacement of the SAL 1.0 XT.MicroscopePersistency object
  /// </summary>
  public class ObjectModelMicroscopePersistence : ObjectModelObject, IInstrumentParameterPersistence
  {
    /// <summary>
    /// Loads the Microscope Parameters from the XT
    /// </summary>
    private static MethodInfo load;

    /// <summary>
    /// Saves the Microscope Parameters to the XT
    /// </summary>
    private static MethodInfo save;

    /// <summary>
    /// Clears the Microscope Parameters from the memory table
    /// </summary>
    private static MethodInfo clear;

    /// <summary>
    /// PathWay that is used when not passed in as a function parameter
    /// </summary>
    private string path;

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Should be Instrument.Alignments.MicroscopePersistency</param>
    /// <param name="pathway">PathWay that is used when not passed in as a function parameter</param>
    public ObjectModelMicroscopePersistence(ISessionInformation sessionInfo, string objectName, string pathway)
      : base(sessionInfo, objectName)
    {
      // The handles are static, so each new instance resets them for every existing instance as
      // well, leaving all of them reporting unavailable.
      load = null;
      save = null;
      clear = null;

      // Used by the overloads that take no pathway argument.
      this.path = pathway;
    }

    /// <summary>
    /// Determines based upon the XT version whether or not the described property is available for the operating instrument
    /// </summary>
    /// <returns>true - if available, false - if not available.</returns>
    public bool IsAvailableOnXtVersion()
    {
      // True only when all three handles are set; Clear, Load and Save each check only their own
      // handle.
      return load != null && save != null && clear != null;
    }

    /// <summary>
    /// Clear the memory table for the specified pathway.
    /// </summary>
    /// <param name="pathway">PathWay that is used when not passed in as a function parameter</param>
    /// <exception cref="System.NotSupportedException">If SAL is uncertain about the implementation</exception>
    public void Clear(string pathway)
    {
      // Checked before calling, so a missing handle surfaces as NotSupportedException rather than
      // a NullReferenceException.
      if (clear == null)
      {
        throw new NotSupportedException();
      }

      try
      {
        // A COMException from the invoked method arrives wrapped in a TargetInvocationException;
        // the catch takes it from there.
        clear.Invoke(this.OMObject, new object[] { pathway });
      }
      catch (TargetInvocationException tie) when (tie.InnerException is COMException e)
      {
        // The COM error is wrapped with the class name and logged before it is rethrown, so
        // callers catch SALException.
        SALException retException = new SALException($"Could not clear the memory table of: {this.GetType().Name}. The error occurred was: {e.Message}", e);
        SalLogger.LogException(retException);
        throw retException;
      }
    }

    /// <summary>
    /// Clear the memory table for the specified pathway.
    /// </summary>
    /// <exception cref="System.NotSupportedException">If SAL is uncertain about the implementation</exception>
    public void Clear()
    {
      if (clear == null)
      {
        throw new NotSupportedException();
      }

      try
      {
        // Same as Clear(string), using the path stored at construction.
        clear.Invoke(this.OMObject, new object[] { this.path });
      }
      catch (TargetInvocationException tie) when (tie.InnerException is COMException e)
      {
        SALException retException = new SALException($"Could not clear the memory table of: {this.GetType().Name}. The error occurred was: {e.Message}", e);
        SalLogger.LogException(retException);
        throw retException;
      }
    }

    /// <summary>
    /// Load the memory table for the specified pathway.
    /// </summary>
    /// <param name="pathway">PathWay that is used when not passed in as a function parameter</param>
    /// <exception cref="System.NotSupportedException">If SAL is uncertain about the implementation</exception>
    public void Load(string pathway)
    {
      if (load == null)
      {
        throw new NotSupportedException();
      }

      try
      {
        // The pathway is passed as the only argument, so the invoked method must take exactly one
        // parameter.
        load.Invoke(this.OMObject, new object[] { pathway });
      }
      catch (TargetInvocationException tie) when (tie.InnerException is COMException e)
      {
        SALException retException = new SALException($"Could not load the memory table of: {this.GetType().Name}. The error occurred was: {e.Message}", e);
        SalLogger.LogException(retException);
        throw retException;
      }
    }

    /// <summary>
    /// Load the memory table for the specified pathway.
    /// </summary>
    /// <exception cref="System.NotSupportedException">If SAL is uncertain about the implementation</exception>
    public void Load()
    {
      if (load == null)
      {
        throw new NotSupportedException();
      }

      try
      {
        // Same as Load(string), using the path stored at construction.
        load.Invoke(this.OMObject, new object[] { this.path });
      }
      catch (TargetInvocationException tie) when (tie.InnerException is COMException e)
      {
        SALException retException = new SALException($"Could not load the memory table of: {this.GetType().Name}. The error occurred was: {e.Message}", e);
        SalLogger.LogException(retException);
        throw retException;
      }
    }

    /// <summary>
    /// Save the memory table for the specified pathway.
    /// </summary>
    /// <param name="pathway">PathWay that is used when not passed in as a function parameter</param>
    /// <exception cref="System.NotSupportedException">If SAL is uncertain about the implementation</exception>
    public void Save(string pathway)
    {
      if (save == null)
      {
        throw new NotSupportedException();
      }

      try
      {
        // Only a COMException is wrapped and logged; other exceptions propagate unchanged.
        save.Invoke(this.OMObject, new object[] { pathway });
      }
      catch (TargetInvocationException tie) when (tie.InnerException is COMException e)
      {
        SALException retException = new SALException($"Could not save the memory table of: {this.GetType().Name}. The error occurred was: {e.Message}", e);
        SalLogger.LogException(retException);
        throw retException;
      }
    }

    /// <summary>
    /// Save the memory table for the specified pathway.
    /// </summary>
    /// <exception cref="System.NotSupportedException">If SAL is uncertain about the implementation</exception>
    public void Save()
    {
      if (save == null)
      {
        throw new NotSupportedException();
      }

      try
      {
        // Same as Save(string), using the path stored at construction.
        save.Invoke(this.OMObject, new object[] { this.path });
      }
      catch (TargetInvocationException tie) when (tie.InnerException is COMException e)
      {
        SALException retException = new SALException("Could not save the memory table of: " + this.GetType().Name + ". The error occurred was: " + e.Message, e);
        SalLogger.LogException(retException);
        throw retException;
      }
    }
  }
}
