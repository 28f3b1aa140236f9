/*
 * The stage's slot, which also names the cassette slot its sample came from.
 */
namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    public interface IStageSlot : ISlot
    {
        string SampleOriginCassetteSlotId { get; }
    }
}
