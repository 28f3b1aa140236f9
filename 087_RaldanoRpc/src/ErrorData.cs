/*
 * Mutable holder for an error's exception type name and message, read through IReadOnlyErrorData.
 */
namespace Raldano.Rpc
{
	public class ErrorData: IReadOnlyErrorData
	{
		public string ExceptionType { get; set; }

		public string Message { get; set; }
	}
}
