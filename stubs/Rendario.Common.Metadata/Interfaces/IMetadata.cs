// Stand-in for IMetadata of the outside Rendario.Common.Metadata library: metadata of an acquired image that goes to and from text.
namespace Rendario.Common.Metadata.Interfaces
{
    public interface IMetadata
    {
        /// <summary>
        /// The metadata as XML text, which MetadataQuantified.Deserialize reads back.
        /// </summary>
        string Serialize();
    }
}
