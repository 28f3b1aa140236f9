// Stands in for the Maps host's message box icons.
namespace Maps.Plugins.Interfaces.Services.DialogFactoryService.Dialogs.MessageDialog
{
    public enum DialogIcon
    {
        None,
        Info,
    }
}
