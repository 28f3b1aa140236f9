// Stands in for the Maps host's message box dialog with its "don't ask again" box.
using Maps.Plugins.Interfaces.Services.DialogService;

namespace Maps.Plugins.Interfaces.Services.DialogFactoryService.Dialogs.MessageDialog
{
    public interface ISimpleMessageBoxDialog : ICustomDialog
    {
        bool IsNotAgainVisible { get; set; }

        bool IsNotAgainChecked { get; }

        Result Result { get; }
    }
}
