/*
 * Second branch under BaseException and parent of the remote-call and unknown exceptions; it
 * carries only a message.
 */
namespace Raldano.Exceptions.Infrastructure
{
	public class InfrastructureException : BaseException
	{
		public InfrastructureException(string message) : base(message)
		{
		}
	}
}
