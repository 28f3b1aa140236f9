// Added: the position definition screen's view model as its views take it, written from their callers.
namespace Applications.Tomography.UserInterfaceWpf.ViewModels.PositionDefinition
{
    public interface IPositionDefinitionMainViewModel
    {
    }
}
