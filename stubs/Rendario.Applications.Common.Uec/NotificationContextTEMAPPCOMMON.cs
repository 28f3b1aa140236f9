// Stands in for the error-notification library's (UEC) notification context of the common TEM
// applications: the instances that post and their error codes.
namespace Rendario.Uec
{
    public static class NotificationContextTEMAPPCOMMON
    {
        public enum DevInstances
        {
            DEVINSTANCES_TEMAPPCOMMONCALIBRATIONGETTER
        }

        public enum DevErrorCodes
        {
            DEVCODE_CALIBRATIONGETTER_OPERATION_FAILED
        }
    }
}
