namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A camera that splits an exposure into fractions, and the kinds of fractionation it takes.
    /// </summary>
    public interface IFractionating
    {
        bool SupportsEquidistantFractionation { get; }

        bool SupportsVaridistantFractionation { get; }

        bool SupportsEerFractionation { get; }

        int MaximumNumberOfDoseFractions { get; }

        /// <summary>
        /// The number of frames that an aligned fraction takes at least.
        /// </summary>
        int MultiplierForAlignedFractions { get; }
    }
}
