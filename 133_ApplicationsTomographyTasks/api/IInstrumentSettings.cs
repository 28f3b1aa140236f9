// Added: written from its callers in this assembly.
namespace Applications.Tomography.Utilities
{
    public interface IInstrumentSettings
    {
    }
}
