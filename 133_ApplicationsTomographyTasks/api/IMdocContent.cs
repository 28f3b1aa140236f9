// Added: written from its callers in this assembly.
namespace Applications.Tomography.Datamodel.Mdoc
{
    public interface IMdocContent
    {
    }
}
