namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Writes a persistable object back to the file it was read from.
    /// </summary>
    public interface IPersistor
    {
        void Persist(Persistable persistable);
    }
}
