using Rendario.AutoStar;
using Rendario.AutoStar.Tasks;

namespace Rendario.AutoStar.Tasks.OptiStem
{
	#region TuneC1A1TaskSettings

	/// <summary>
	/// Settings to be used by the tuning algorithm
	/// </summary>
	public struct TuneC1A1TaskSettings
	{
        /// <summary>
        /// High pass filter
        /// </summary>
        public bool HighPassFilter;

        /// <summary>
        /// K Filter Pix
        /// </summary>
        public int KFilterPix;

        /// <summary>
        ///  Inv K Filter
        /// </summary>
        public double InvKFilter;

        /// <summary>
        /// Unit per K Pixel
        /// </summary>
        public bool UnitKPixel;
	}

	#endregion
}
