using System.Runtime.InteropServices;

namespace Rendario.AutoStar.Tasks.OptiStem
{
	/// <summary>
	/// This interface is the entry point to the OptiStem library.  
	/// It provides functions to create tuning tasks for the supported lens types.
	/// </summary>
	public interface IFactory
	{
		#region Object creation

		/// <summary>
		/// Creates a task (class utilizing the ITuneB2A2Task interface) to tune the B2/A2 astigmatism image aberration control
		/// </summary>
		ITuneB2A2Task CreateTuneB2A2Task();

		/// <summary>
		/// Returns true if the tuning task for B2/A2 astigmatism correction is supported.
		/// </summary>
		/// <remarks>
		/// If <c>IsTuneB2A2TaskSupported</c> is False then calling <c>CreateTuneB2A2Task</c> will cause an exception.
		/// </remarks>
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsTuneB2A2TaskSupported();

		/// <summary>
		/// Creates a task (class utilizing the ITuneC1A1Task interface) to tune the C1/A1 astigmatism image aberration control
		/// </summary>
		ITuneC1A1Task CreateTuneC1A1Task();

		/// <summary>
		/// Returns true if the tuning task for C1/A1 astigmatism correction is supported.
		/// </summary>
		/// <remarks>
		/// If <c>IsTuneC1A1TaskSupported</c> is False then calling <c>CreateTuneC1A1Task</c> will cause an exception.
		/// </remarks>
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsTuneC1A1TaskSupported();
		#endregion
	}
}
