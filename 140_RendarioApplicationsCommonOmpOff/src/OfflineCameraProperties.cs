using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
	/// <summary>
	/// Fixed properties for a simulated camera: insertable, not dose sensitive, 10 micrometre
	/// pixels, and three readout area options.
	/// </summary>
	internal class OfflineCameraProperties : ICameraProperties
	{
		/// <summary>
		/// Indicates if a camera is susceptible to electron dose, and ideally
		/// acquisitions should not likely be interrupted once they have started.
		/// </summary>
		public virtual bool DoseSensitive => false;

		/// <summary>
		/// Indicates if the camera can be inserted and retracted.
		/// </summary>
		public virtual bool Insertable => true;

		/// <summary>
		/// The size of a single pixel in meters
		/// </summary>
		public IVector PixelSize { get { return new Vector(0.000010, 0.000010); } }

		/// <summary>
		/// The list of supported correction modes.
		/// </summary>
		public CorrectionMode[] SupportedCorrectionModes { get { return new CorrectionMode[] { CorrectionMode.ZeroFlux }; } }
		
		/// <summary>
		/// The list of supported readout area options this camera can use
		/// </summary>
		public CameraReadoutArea[] SupportedReadoutAreas { get; } = new[]
		{
			CameraReadoutArea.FullSize,
			CameraReadoutArea.HalfSize,
			CameraReadoutArea.QuarterSize
		};
	}
}
