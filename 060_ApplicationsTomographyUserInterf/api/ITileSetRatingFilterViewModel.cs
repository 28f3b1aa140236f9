// Added: the contract of TileSetRatingFilterViewModel, written from the class.
namespace Applications.Tomography.UserInterfaceWpf.ViewModels.Shared
{
    public interface ITileSetRatingFilterViewModel
    {
        bool UseRatingFilter { get; set; }

        int MinRatingToDisplay { get; set; }
    }
}
