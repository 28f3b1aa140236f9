// Stands in for the Maps host's message box answers.
namespace Maps.Plugins.Interfaces.Services.DialogFactoryService.Dialogs.MessageDialog
{
    public enum Result
    {
        None,
        Yes,
        No,
    }
}
