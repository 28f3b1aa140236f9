namespace Rendario.Applications.SAL.Patterning
{
	using Rendario.Common.Metadata;
	using Rendario.Common.Quantities;
    using Rendario.ImageProcessing;

    /// <summary>
	/// Contains the data and properties for miscellaneous pattern settings.
	/// </summary>
	/// <remarks>
	/// This is currently used by DRCS only so that the resulting object has a .NET event
	/// that can be passed to the patterning application.
	/// </remarks>
	internal class PatternSettings : IPatternSettings
	{
	    UsedBeamCurrentType beamCurrentType;
        
        /// <summary>
		/// Determines which beam current is used by FIB driver for patterning.
		/// </summary>
		public UsedBeamCurrentType UsedIonBeamCurrentType
		{
			get { return this.beamCurrentType; }
			set { this.beamCurrentType = value; }
		}

		public bool IsAvailable => true;
    }
}
