/*
 * Declares one disposable entry point that bundles the business objects for minerals, groupings,
 * recipes, spectra, palettes, solid solutions and configuration over one store, with saving,
 * change detection and lookup of services by type.
 */
using System;

namespace Rendario.Mre.Business.Factory
{
    public interface IMreBusiness : IDisposable, IServiceProvider
    {
        MineralBusiness Mineral { get; }
        MineralGroupingBusiness MineralGrouping { get; }
        RecipeBusiness Recipe { get; }
        SpectrumBusiness Spectrum { get; }
        SystemConfigurationBusiness SystemConfiguration { get; }
        ISolidSolutionBusiness SolidSolution { get; }
        CategoryPaletteBusiness CategoryPalette { get; }
        ElementPaletteBusiness ElementPalette { get; }
        MineralComponentBusiness MineralComponent { get; }
        PropertyDescriptorBusiness PropertyDescriptor { get; }
        ElementSpectrumBusiness ElementSpectrum { get; }
        /// <summary>
        /// MreBusiness commits the changes of every business object in one call, because they all
        /// share one context.
        /// </summary>
        void SaveChanges();
        bool HasChanges();
    }
}
