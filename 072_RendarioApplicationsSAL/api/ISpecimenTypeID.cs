// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by SpecimenTypeID.</summary>
    public interface ISpecimenTypeID
    {
        string ActualValue { get; set; }
        event System.EventHandler<Rendario.EventArgs<string>> ActualValueChanged;
    }
}
