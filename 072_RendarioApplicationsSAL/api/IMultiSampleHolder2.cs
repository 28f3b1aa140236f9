// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by MultiSampleHolder.</summary>
    public interface IMultiSampleHolder2 : SpecimenExchange.IHolder, IIsAvailable
    {
        int ID { get; }
        string Name { get; }
        bool CanFlipSamples { get; }
        bool CanHoldWafer { get; }
        IHolderSampleList HolderSamples { get; }
    }
}
