/*
 * CustomException for a disallowed action, holding only the message passed to its constructor.
 */
namespace Raldano.Exceptions
{
	public class NotAllowedException : CustomException
	{
		public NotAllowedException(string message) : base(message)
		{
		}
	}
}
