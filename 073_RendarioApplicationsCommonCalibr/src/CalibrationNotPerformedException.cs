/*
 * Signals that a calibration has no stored data; as a subclass of CalibrationsAccessException it
 * is also caught by handlers for that base, and it keeps the standard constructors, including the
 * deserialization one.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.Applications.Common.CalibrationsAccess
{
	[Serializable]
	public class CalibrationNotPerformedException : CalibrationsAccessException
	{
		public CalibrationNotPerformedException()
		{
		}

		public CalibrationNotPerformedException(string message) : base(message)
		{
		}

		public CalibrationNotPerformedException(string message, Exception inner) : base(message, inner)
		{
		}

		protected CalibrationNotPerformedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
