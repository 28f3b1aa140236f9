using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// GIS needle control
    /// </summary>
    internal class GisNeedleControl
    {
        /// <summary>
        /// Initializes a new instance of GIS Needle 
        /// </summary>
        /// <param name="gisPortCollection">GIS port collection</param>
        /// <param name="needleSettings">GIS needle settings</param>
        public GisNeedleControl(IList<IGisPort> gisPortCollection, GisNeedleSettings needleSettings)
        {
        }

        /// <summary>
        /// Insert a GIS needle
        /// </summary>
        /// <param name="needle">GIS needle</param>
        public void InsertNeedle(GisNeedle needle)
        {
        }

        /// <summary>
        /// Retract a GIS needle
        /// </summary>
        /// <param name="needle">GIS needle</param>
        public void RetractNeedle(GisNeedle needle)
        {
        }

        #region BeamTech methods

        /// <summary>
        /// Retract all GIS needles.
        /// </summary>
        public void RetractAllGisNeedles()
        {
        }
        #endregion
    }
}
