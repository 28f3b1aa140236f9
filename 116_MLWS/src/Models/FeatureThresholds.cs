namespace MLWS.Models
{
    /// <summary>
    /// Feature thresholds of an inference, sent as given.
    /// </summary>
    public class FeatureThresholds
    {
    }
}
