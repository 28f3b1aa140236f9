namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.IO;
  using Rendario.Applications.SAL;

  /// <summary>
  /// A class representing a Object Model control item float with an instrument parameter persistence
  /// </summary>
  internal class ObjectModelControlItemFloatParameterPersistence : ObjectModelControlItemFloat
  {
    /// <summary>
    /// Used to store the object model microscope persistence
    /// </summary>
    private ObjectModelMicroscopePersistence objectModelMicroscopePersistence;

    /// <summary>
    /// Name of the object indicating which instance of the Microscope persistence to persistence, ie. Instrument.Alignments.MicroscopePersistency
    /// </summary>
    private string nameOfObject = "Instrument.Alignments.MicroscopePersistency";

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="path">File System directory used by the instrument</param>
    public ObjectModelControlItemFloatParameterPersistence(ISessionInformation sessionInfo, string objectName, string path)
      : base(sessionInfo, objectName)
    {
      // The object name comes from the fixed nameOfObject field, not from objectName, so every
      // instance talks to the same persistence object.
      this.objectModelMicroscopePersistence = new ObjectModelMicroscopePersistence(sessionInfo, this.nameOfObject, path);
    }

    /// <summary>
    /// Gets a reference to a IInstrumentParameterPersistence that can be used to persist and restore the alignment parameters.
    /// </summary>
    public IInstrumentParameterPersistence Persistence
    {
      // The same instance is returned on every read, so callers share its path and state.
      get
      {
        return this.objectModelMicroscopePersistence;
      }
    }

    /// <summary>
    /// Determines based upon the XT version whether or not the described property is available for the operating instrument
    /// </summary>
    /// <returns>true - if available, false - if not available.</returns>
    public bool IsAvailableOnXtVersion()
    {
      // Reports the state of the static method handles, which the constructor resets to null, so
      // this returns false unless they are assigned elsewhere.
      return this.objectModelMicroscopePersistence.IsAvailableOnXtVersion();
    }

    /// <summary>
    /// Clear the tables for the specified pathway.
    /// </summary>
    public void Clear()
    {
      // Clear, Load and Save all use the stored path and throw NotSupportedException while the
      // underlying method handle is null.
      this.objectModelMicroscopePersistence.Clear();
    }

    /// <summary>
    /// Load the tables for the specified pathway.
    /// </summary>
    public void Load()
    {
      this.objectModelMicroscopePersistence.Load();
    }

    /// <summary>
    /// Save the tables for the specific pathway.
    /// </summary>
    public void Save()
    {
      this.objectModelMicroscopePersistence.Save();
    }
  }
}
