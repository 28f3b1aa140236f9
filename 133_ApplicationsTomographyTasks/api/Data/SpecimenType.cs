// Added: the shape of the specimen of a session, written from its callers.
namespace Applications.Tomography.Tasks.Data
{
    public enum SpecimenType
    {
        Slab,
        Rod
    }
}
