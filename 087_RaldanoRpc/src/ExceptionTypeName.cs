/*
 * Fully qualified exception type names as strings, used to label errors in responses, such as
 * deserialization failures in ClientEventDispatcher.
 */
namespace Raldano.Rpc
{
	public class ExceptionTypeName
	{
		public const string InfrastructureException = "Raldano.Exceptions.Infrastructure.InfrastructureException";
		public const string RemoteCallFailedException = "Raldano.Exceptions.Infrastructure.RemoteCallFailedException";
		public const string UnknownException = "Raldano.Exceptions.Infrastructure.UnknownException";
	}
}
