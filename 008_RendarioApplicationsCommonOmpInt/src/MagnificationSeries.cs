namespace Rendario.Applications.Common.Omp.Interface
{
    public enum MagnificationSeries
    {
        Low,
        High,
    }
}
