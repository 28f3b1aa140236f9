/*
 * Inside Raldano.Exceptions, an unqualified TimeoutException means this CustomException rather
 * than System.TimeoutException.
 */
namespace Raldano.Exceptions
{
	public class TimeoutException : CustomException
	{
		public TimeoutException(string message) : base(message)
		{
		}
	}
}
