namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Hands the results of a recipe on to whoever waits for them.
    /// </summary>
    public interface IRecipeResultsDataExchangeService<T>
    {
        void NotifyRecipeResultsAvailable(T result);
    }
}
