namespace MLWS.Models
{
    /// <summary>
    /// The server's answer to a model upload.
    /// </summary>
    public class UploadModelResult
    {
        public string Message { get; set; }
    }
}
