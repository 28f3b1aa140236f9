/*
 * CustomException for a bad argument; it does not derive from System.ArgumentException, so
 * handlers for that type miss it.
 */
namespace Raldano.Exceptions
{
	public class InvalidArgumentException : CustomException
	{
		public InvalidArgumentException(string message) : base(message)
		{
		}
	}
}
