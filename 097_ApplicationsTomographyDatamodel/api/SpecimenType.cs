// Added: the shape of the specimen of a session, written from its callers.
namespace Applications.Tomography.Datamodel
{
    public enum SpecimenType
    {
        Slab,
        Rod
    }
}
