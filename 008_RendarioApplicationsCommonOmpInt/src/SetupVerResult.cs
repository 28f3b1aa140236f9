namespace Rendario.Applications.Common.Omp.Interface
{
    public enum SetupVerResult
    {
        NoError,
        Ok,
        Pass,
    }
}
