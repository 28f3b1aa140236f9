// Added: the recipe builders that the factory hands out, written from its callers.
namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder
{
    public enum TomoRecipeBuilderType
    {
        TiltScheme
    }
}
