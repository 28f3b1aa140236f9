namespace MLWS.Models
{
    /// <summary>
    /// Parameters of applying a trained model, sent as given.
    /// </summary>
    public class ApplyParams
    {
    }
}
