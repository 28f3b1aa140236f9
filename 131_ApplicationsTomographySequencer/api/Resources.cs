// Added: the accessor of the assembly's strings (Resources.resx beside it), written from its callers.
using System.Globalization;
using System.Resources;

namespace Applications.Tomography.Sequencer
{
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager("Applications.Tomography.Sequencer.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string BatchPreparationRecipeBuilder_TiltSeriesErrorMessage => ResourceManager.GetString("BatchPreparationRecipeBuilder_TiltSeriesErrorMessage", Culture);
    }
}
