namespace Rendario.Applications.Common.Omp.Interface
{
    public enum StageState
    {
        Idle,
        Inoperative,
        Moving,
        AlphaWobbling,
    }
}
