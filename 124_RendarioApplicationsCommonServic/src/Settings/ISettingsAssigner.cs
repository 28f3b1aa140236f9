namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Copies the values of one settings object into another that is already in use.
    /// </summary>
    public interface ISettingsAssigner<in T>
    {
        void Assign(T source, T target);
    }
}
