namespace Rendario.Applications.SAL.Infrastructure
{
  using System;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// A class representing a Object Model control item with float pair with memory auto save persistance
  /// </summary>
  public class ObjectModelControlItemFloatPairMemoryTableAutoSave : ObjectModelControlItemFloatPairMemoryTable
  {
    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="sessionInfo">The SessionInfo export, provides the URL to a valid Object Model</param>
    /// <param name="objectName">Object Name</param>
    /// <param name="firstName">The name of the first value accessed</param>
    /// <param name="secondName">The name of the second value accessed</param>
    public ObjectModelControlItemFloatPairMemoryTableAutoSave(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
      : base(sessionInfo, objectName, firstName, secondName)
    {
    }
  }
}
