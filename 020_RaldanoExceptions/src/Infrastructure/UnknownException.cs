/*
 * Infrastructure failure of no specific kind; like its sibling, it carries just a message.
 */
namespace Raldano.Exceptions.Infrastructure
{
	public class UnknownException : InfrastructureException
	{
		public UnknownException(string message) : base(message)
		{
		}
	}
}
