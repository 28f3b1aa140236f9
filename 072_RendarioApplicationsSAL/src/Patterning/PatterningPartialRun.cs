namespace Rendario.Applications.SAL.Patterning
{
	using Rendario.Applications.SAL.Beams;
	using Rendario.Applications.SAL.Infrastructure;

	/// <summary>
	/// Class to wrap the platform functionality for Pattern Engine partial run
	/// </summary>
	internal class PatterningPartialRun : ObjectModelObject, IPatterningPartialRun
	{

        /// <summary>
		/// Initializes a new instance of the <see cref="PatterningPartialRun"/> class.
		/// </summary>
		/// <param name="sessionInfo">Session Information.</param>
        /// <param name="viewIndex">The index of the beam to use for the patterning partial run.</param>
		public PatterningPartialRun(ISessionInformation sessionInfo, int viewIndex)
            : base(sessionInfo, $"Instrument.Patterning.PatternEngines.PatternEngine{viewIndex + 1}")
        {
		}

		/// <summary>
		/// Always false: partial-run patterning is reported as unsupported on this platform.
		/// </summary>
		public override bool IsAvailable
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Sends the pattern to the patterning engine to be run for 'x' amount of lines and then
		/// pauses the patterning engine to allow additional features or configuration changes
		/// to occur without rebuilding cached state.  When 'Resume' is called patterning is resumed
		/// until the pattern finishes.
		/// </summary>
		/// <param name="lines">The number of lines to run</param>
		public void RunLinesAndPause(int lines)
		{
			// Every operation throws, so callers are expected to check IsAvailable, which is
			// always false, before using any of them.
			throw new System.NotImplementedException("The platform does not support Pattern Engine Partial Run functionality RunLinesAndPause.");
		}

		/// <summary>
		/// Resets any DCM (dose correction) settings that were previously applied during partial
		/// run pattern processing such as caching settings.  This will account for changes in
		/// beam, engine or aperature during processing.
		/// </summary>
		public void ResetDcmSettings()
		{
			throw new System.NotImplementedException("The platform does not support Pattern Engine Partial Run functionality.");
		}
		
		/// <summary>
		/// Starts multiple passes of the current pattern on the patterning engine.
		/// The pattern will have its repeats set to 0
		/// </summary>
		/// <param name="patternId">The pattern id that had multiple passes</param>
		/// <param name="passes">The number of passes</param>
		public void StartMultiplePasses(int patternId, int passes)
		{
			throw new System.NotImplementedException("The platform does not support Pattern Engine Partial Run functionality StartMultiplePasses.");
		}
	}
}
