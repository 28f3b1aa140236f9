// Added: the operating mode of the instrument as the tasks ask it, written from its callers.
namespace Applications.Tomography.Utilities
{
    public interface IInstrumentSettings
    {
        bool IsInstrumentInTemMode();
        bool IsInstrumentInStemMode();
    }
}
