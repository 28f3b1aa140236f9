/*
 * Parent of the invalid-argument, not-allowed and timeout exceptions, so one catch of it handles
 * all three.
 */
namespace Raldano.Exceptions
{
	public class CustomException : BaseException
	{
		public CustomException(string message) : base(message)
		{
		}
	}
}
