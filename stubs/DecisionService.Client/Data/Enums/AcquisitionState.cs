// Stand-in for the decision service client library's AcquisitionState enumeration (the members its callers name).
namespace DecisionService.Data.Enums
{
    public enum AcquisitionState
    {
        AcquisitionState_NotReady, AcquisitionState_Idle, AcquisitionState_Active
    }
}
