namespace Rendario.Applications.Common.Omp.Interface
{
    public enum StageState
    {
        Idle,
        Inoperative,
        Moving,
        AlphaWobbling,

        // The spelling that the continuous tilt uses for a stage that stands still.
        SS_READY = Idle,
    }
}
