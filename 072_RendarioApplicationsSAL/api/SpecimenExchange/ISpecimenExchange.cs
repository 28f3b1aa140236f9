// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>Implemented by SpecimenExchangeFunctionGroup.</summary>
    public interface ISpecimenExchange
    {
        void Load();
        void Unload();
        ISpecimenCarrierOnArmPresent SpecimenCarrierOnArmPresent { get; }
        ISpecimenCarrierOnStagePresent SpecimenCarrierOnStagePresent { get; }
    }
}
