// Stands in for the Maps host's message box button sets.
namespace Maps.Plugins.Interfaces.Services.DialogFactoryService.Dialogs.MessageDialog
{
    public enum ButtonPreset
    {
        Ok,
        YesNo,
    }
}
