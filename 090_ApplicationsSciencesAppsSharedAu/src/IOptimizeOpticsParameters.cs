namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics {
	/// <summary>
	/// The presets the optics optimization works with.
	/// </summary>
	public interface IOptimizeOpticsParameters {
		string AcquisitionPresetName { get; }

		string HolePresetName { get; }
	}
}
