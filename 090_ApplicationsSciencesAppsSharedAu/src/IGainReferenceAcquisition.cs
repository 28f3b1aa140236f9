using System;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics {
	/// <summary>
	/// Whether a gain reference should, and can, be acquired with the optics optimization.
	/// </summary>
	public interface IGainReferenceAcquisition {
		event EventHandler ShouldAcquireGainReferenceChanged;

		event EventHandler CanAcquireGainReferenceChanged;

		bool ShouldAcquireGainReference { get; set; }

		bool CanAcquireGainReference { get; }
	}
}
