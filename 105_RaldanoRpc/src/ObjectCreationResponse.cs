/*
 * Success depends on ErrorData alone: any non-null error marks failure, whatever CreatedObject
 * holds.
 */
namespace Raldano.Rpc
{
    public class ObjectCreationResponse
    {
        public bool IsSuccess => ErrorData == null;

        public bool IsFailure => !IsSuccess;

        public ObjectReference CreatedObject { get; set; }

        public ErrorData ErrorData { get; set; }
    }
}
