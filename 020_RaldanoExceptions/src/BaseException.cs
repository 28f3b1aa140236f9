/*
 * Root of the exception hierarchy; it passes only the message to System.Exception, so a
 * BaseException handler catches every type below.
 */
using System;

namespace Raldano.Exceptions
{
	public class BaseException : Exception
	{
		public BaseException(string message) : base(message)
		{
		}
	}
}
