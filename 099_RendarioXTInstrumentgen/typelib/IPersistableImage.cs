// Stands in for IPersistableImage of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.XT.Instrument.gen
{
    public interface IPersistableImage
    {
        Memento Memento { get; }

        object Image { get; }
    }
}
