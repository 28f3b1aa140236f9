namespace MLWS.Models
{
    /// <summary>
    /// Metadata of one training item, as the server returns it.
    /// </summary>
    public class MetaDataItem
    {
    }
}
