/*
 * Creates a serialized reference to a named file for any Persistable type that the caller chooses.
 */
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.Types.Sessions
{
    public interface ISerializedReferenceFactory
    {
        SerializedReference<T> GetSerializedReference<T>(string fileName) where T : Persistable;
    }
}
