namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ValveState
    {
        Closed,
        Opened,
        Open,
    }
}
