/*
 * Infrastructure failure for a remote call; handlers for InfrastructureException or BaseException
 * also catch it.
 */
namespace Raldano.Exceptions.Infrastructure
{
	public class RemoteCallFailedException : InfrastructureException
	{
		public RemoteCallFailedException(string message) : base(message)
		{
		}
	}
}
