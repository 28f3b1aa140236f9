// Stands in for the Maps host's dialog that its dialog service shows.
namespace Maps.Plugins.Interfaces.Services.DialogService
{
    public interface ICustomDialog
    {
    }
}
