/*
 * Exception raised when an atlas saved in one operating mode is loaded in the other.
 */
using System;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
  [Serializable]
  public class ApplicationModeMismatchException : Exception
  {
    public ApplicationModeMismatchException(string message) : base(message)
    {
    }
  }
}
