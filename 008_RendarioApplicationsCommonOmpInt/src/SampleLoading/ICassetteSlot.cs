/*
 * A slot in a cassette, which names its cassette by CassetteId.
 */
namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    public interface ICassetteSlot : ISlot
    {
        string CassetteId { get; }
    }
}
