using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A specimen holder of the stage.
    /// </summary>
    public class SpecimenHolder : ISpecimenHolder
    {
        public SpecimenHolder(Holder type)
        {
            Type = type;
        }

        public Holder Type { get; }

        /// <summary>The holder's name, after its type.</summary>
        public string Name => Type.ToString();
    }
}
