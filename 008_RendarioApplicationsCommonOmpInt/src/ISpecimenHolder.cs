using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A specimen holder of the stage.
    /// </summary>
    public interface ISpecimenHolder
    {
        Holder Type { get; }
        string Name { get; }
    }
}
