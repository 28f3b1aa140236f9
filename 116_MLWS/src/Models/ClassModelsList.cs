namespace MLWS.Models
{
    /// <summary>
    /// The models of one device class.
    /// </summary>
    public class ClassModelsList
    {
        public string[] Models { get; set; }
    }
}
