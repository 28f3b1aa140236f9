/*
 * Success depends on ErrorData alone, where null means success; ExchangeId travels alongside.
 */
namespace Raldano.Rpc
{
    public class ObjectDestructionResponse
    {
        public bool IsSuccess => ErrorData == null;

        public bool IsFailure => !IsSuccess;

        public ErrorData ErrorData { get; set; }

        public int ExchangeId { get; set; }
    }
}
