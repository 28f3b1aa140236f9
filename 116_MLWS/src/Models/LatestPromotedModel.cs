namespace MLWS.Models
{
    /// <summary>
    /// The latest promoted model of a class.
    /// </summary>
    public class LatestPromotedModel
    {
        public string ModelName { get; set; }
    }
}
