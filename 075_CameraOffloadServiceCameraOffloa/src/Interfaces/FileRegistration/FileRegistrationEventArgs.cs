namespace CameraOffloadService.CameraOffload.Interfaces.FileRegistration
{
	/// <summary>
	/// File registration event arguments base class.
	/// </summary>
	public class FileRegistrationEventArgs
	{
		#region Properties

		/// <summary>
		/// Run ID.
		/// </summary>
		public string RunId { get; protected set; }

		/// <summary>
		/// Job ID.
		/// </summary>
		public string JobId { get; protected set; }

		#endregion

		#region Casts

		/// <summary>
		/// Casts a tuple to a file event arguments instance.
		/// </summary>
		/// <param name="args">Tuple to cast.</param>
		/// <returns>Cast file event arguments instance.</returns>
		public static implicit operator FileRegistrationEventArgs((string runId, string jobId) args)
		{
			// The protected constructor leaves this tuple conversion as the only public way to
			// build a base instance, so the event invocations in FileRegistration can pass (runId,
			// jobId) directly. Values are stored as given, with no null or empty check.
			return new FileRegistrationEventArgs
			{
				RunId = args.runId,
				JobId = args.jobId
			};
		}

		#endregion

		#region Construction

		/// <summary>
		/// No-args constructor. 
		/// </summary>
		protected FileRegistrationEventArgs()
		{
		}

		#endregion
	}

	/// <summary>
	/// File registration registered event arguments class.
	/// </summary>
	public sealed class FileRegistrationRegisteredEventArgs : FileRegistrationEventArgs
	{
		#region Properties

		/// <summary>
		/// Acquisition file ID.
		/// </summary>
		public string AcquisitionFileId { get; private set; }

		#endregion

		#region Casts

		/// <summary>
		/// Casts a tuple to a file registered event arguments instance.
		/// </summary>
		/// <param name="args">Tuple to cast.</param>
		/// <returns>Cast file registered event arguments instance.</returns>
		public static implicit operator FileRegistrationRegisteredEventArgs((string runId, string jobId, string acquisitionFileId) args)
		{
			// A private constructor and a private setter mean the three-string tuple conversion is
			// the only way to create this type. The order is run ID, job ID, then acquisition file
			// ID, and swapping two strings would compile silently.
			return new FileRegistrationRegisteredEventArgs
			{
				RunId = args.runId,
				JobId = args.jobId,
				AcquisitionFileId = args.acquisitionFileId
			};
		}

		#endregion

		#region Construction

		/// <summary>
		/// No-args constructor. 
		/// </summary>
		private FileRegistrationRegisteredEventArgs()
		{
		}

		#endregion
	}
}
