namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The base of an object that is kept in a file and read back through a SerializedReference.
    /// </summary>
    public abstract class Persistable
    {
    }
}
