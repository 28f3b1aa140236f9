namespace Rendario.Applications.SAL.Infrastructure
{
  using Rendario.Applications.SAL;
  using Rendario.Applications.SAL.OM;
  using Rendario.Common.Quantities;

  /// <summary>
  /// A class representing a Object Model control item with float pair with memory table persistance
  /// </summary>
  public class ObjectModelControlItemFloatPairMemoryTable<T> : ObjectModelControlItemFloatPair<T>
    where T : Rendario.Common.Quantities.Quantity, new()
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
    /// Gets a reference to a IMemoryTablePersistance that can be used to persist and restore (not supported on this component) the data.
    /// </summary>
    public IMemoryTablePersistance Persistance
    {
      // Each read creates a new table with no session and an empty name, so its Load and Save do
      // nothing and nothing is shared between reads.
      get
      {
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
