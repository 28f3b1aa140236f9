namespace Rendario.Applications.SAL.Infrastructure
{
  using Rendario.Applications.SAL;
  using Rendario.Applications.SAL.OM;

  /// <summary>
  /// A class representing a Object Model control item float pair with memory table persistance
  /// </summary>
  public class ObjectModelControlItemFloatPairMemoryTable : ObjectModelControlItemFloatPair
  {
    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="firstName">The name of the first value accessed</param>
    /// <param name="secondName">The name of the second value accessed</param>
    public ObjectModelControlItemFloatPairMemoryTable(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
      : base(sessionInfo, objectName, firstName, secondName)
    {
    }

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="firstName">The name of the first value accessed</param>
    /// <param name="secondName">The name of the second value accessed</param>
    /// <param name="initialTargetvalue">Initial Target value of item</param>
    /// <param name="limits">Limits of item</param>
    public ObjectModelControlItemFloatPairMemoryTable(ISessionInformation sessionInfo, string objectName, string firstName, string secondName, System.Windows.Point initialTargetvalue, Limits<System.Windows.Point> limits)
      : base(sessionInfo, objectName, firstName, secondName, initialTargetvalue, limits)
    {
    }

    /// <summary>
    /// Gets a reference to a IMemoryTablePersistance that can be used to persist and restore (not supported on this component) the data.
    /// </summary>
    public IMemoryTablePersistance Persistance
    {
      // Each read creates a new table with no session and an empty name, so nothing is kept
      // between reads and its Load and Save do nothing.
      get
      {
        // The base constructor receives a null session here, so that constructor must cope with a
        // null session.
        return new ObjectModelMemoryTable(null, string.Empty);
      }
    }

    /// <summary>
    /// Clear the tables for the specified pathway.
    /// </summary>
    public void Clear()
    {
    }
  }
}
