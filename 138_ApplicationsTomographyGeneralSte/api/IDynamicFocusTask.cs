// Added: the dynamic focus auto-functions task as its view model calls it, written from that caller.
namespace Applications.Tomography.GeneralStem.UserInterfaceWpf.Model
{
    public interface IDynamicFocusTask
    {
        void StartAutoFocus();

        void StartAutoEucentric();
    }
}
