using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Alignments
{
	/// <summary>
	/// Alignment for crossover settings.
	/// </summary>
	public class CrossoverSettings : ObjectModelObject, ICrossoverSettings, IIsAvailable
	{
		#region Constructor

		/// <summary>
		/// Initializes an instance of <b>CrossoverSettings</b>.
		/// </summary>
		/// <param name="sessionInfo">Client/Machine session information.</param>
		/// <param name="objectName">Object name relative to model root.</param>
		public CrossoverSettings(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{

		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets dwell time..
		/// </summary>
		public double Dwell { get; set; }

		/// <summary>
		/// Gets or sets crossover scan resolution.
		/// </summary>
		public CrossoverScanResolution Resolution { get; set; }

		#endregion
	}
}
