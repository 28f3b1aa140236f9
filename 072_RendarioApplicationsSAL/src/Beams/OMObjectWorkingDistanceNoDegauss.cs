namespace Rendario.Applications.SAL.Beams
{
	using Rendario.Applications.SAL.Infrastructure;

	/// <summary>
	/// This is the proxy object class for the corresponding object model object.
	/// </summary>
	/// <remarks>
	///  It is strongly recommended that the shared Object Model Object wrapper classes are used to access the System's
	///  object model. If this is not possible because there is not yet a corresponding shared wrapper class, then the source
	///  control must locked down while access to the object model is added to these classes.
	///  Any additional object model access for this object must be added here.
	///  If these is not a corresponding object model object made available in Instrument.gen then the system generator tool must be updated.
	/// </remarks>
	internal class OMObjectWorkingDistanceNoDegauss : ObjectModelControlItemFloat
	{
		#region Constructor, Destructor

		/// <summary>
		/// Adds nothing to the float control item; only the object model name passed in selects the
		/// working distance control that skips degaussing.
		/// </summary>
		public OMObjectWorkingDistanceNoDegauss(SessionInformation sessionInfo, string objectName)
		: base(sessionInfo, objectName)
		{
		}

		#endregion
	}
}
