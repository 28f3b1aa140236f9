namespace Rendario.Applications.SAL.Infrastructure
{
  using Rendario.Applications.SAL;

  /// <summary>
  /// A class representing a Object Model object with memory table persistance
  /// </summary>
  public class ObjectModelMemoryTable : ObjectModelObject, IMemoryTablePersistance
  {
    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    public ObjectModelMemoryTable(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    /// <summary>
    /// Load the tables for the specified pathway.
    /// </summary>
    public void Load()
    {
    }

    /// <summary>
    /// Save the tables for the specific pathway.
    /// </summary>
    public void Save()
    {
    }
  }
}
