/*
 * Request message naming the object type to create.
 */
namespace Raldano.Rpc
{
    public class ObjectCreationRequest
    {
        public string ObjectType { get; set; }
    }
}
