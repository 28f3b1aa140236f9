// Added: the program's control of EDS acquisition in Velox, as the tomography activities call it: connect, and the error
// that Velox reports (null when there is none). Its implementation, which talks to Velox, is in no part; the host hands it in.
namespace Applications.SciencesAppsShared.VeloxEdsControl
{
    public interface IVeloxEdsService
    {
        void Connect();

        string GetVeloxErrorMessage();
    }
}
