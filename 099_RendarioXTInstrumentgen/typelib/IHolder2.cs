// Stands in for IHolder2 of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.XT.Instrument.gen
{
    public interface IHolder2
    {
        string[] SamplesList { get; }
    }
}
