/*
 * Base exception for failures while reading or writing calibration data, such as missing registry
 * keys, missing values or a mismatched gun lens. It offers the usual four constructors, and the
 * protected one restores instances during deserialization as [Serializable] requires.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.Applications.Common.CalibrationsAccess
{
	[Serializable]
	public class CalibrationsAccessException : Exception
	{
		public CalibrationsAccessException()
		{
		}

		public CalibrationsAccessException(string message) : base(message)
		{
		}

		public CalibrationsAccessException(string message, Exception inner) : base(message, inner)
		{
		}

		protected CalibrationsAccessException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
