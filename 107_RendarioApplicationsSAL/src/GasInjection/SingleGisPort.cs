using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// The single GIS port pass through class.
    /// </summary>
    internal class SingleGisPort : GisPort, ISinglePortGis
    {
        /// <summary>
        /// Formatted as "{0}.{1}" with a null first argument, which gives ".Needle".
        /// </summary>
        private const string gisNeedleObjectModelName = "Needle";

        private IGisNeedle gisNeedle;

        /// <summary>
        /// Initializes a new instance of the single GIS port class.
        /// </summary>
        /// <param name="gisNeedleControl">GIS needle control object</param>
        /// <param name="sessionInfo">Session information</param>
        /// <param name="gisSettings">GIS settings</param>
        /// <param name="gasTypeName">GIS gas type name</param>
        /// <param name="port">Object model port number</param>
        public SingleGisPort(GisNeedleControl gisNeedleControl, SessionInformation sessionInfo, GisSettings gisSettings, string gasTypeName, int port)
            : base(gisNeedleControl, sessionInfo, gisSettings, gasTypeName, port)
        {
            string gisNeedleObjectModelName = string.Format("{0}.{1}", null, SingleGisPort.gisNeedleObjectModelName);
            // Built through SalLogger.Create, so Needle returns what that call gives back for the
            // IGisNeedle interface.
            this.gisNeedle = SalLogger.Create<Rendario.Applications.SAL.GasInjection.GisNeedle, IGisNeedle>(gisNeedleControl, sessionInfo, gisNeedleObjectModelName);
        }

        /// <summary>
        /// Get the needle for the single port.
        /// </summary>
        public override IGisNeedle Needle
        {
            get
            {
                return this.gisNeedle;
            }
        }

        #region ISinglePortGis Members

        /// <summary>
        /// Gets the accumulated lifetime (in minutes) of the GIS port valve.
        /// </summary>
        public long LifeTime
        {
            get 
            {
                // Fixed at 10, the same as ExpectedLifeTime.
                return 10;
            }
        }

        /// <summary>
        /// Gets the expected lifetime (in minutes) of the GIS port valve.
        /// </summary>
        public long ExpectedLifeTime
        {
            get 
            {
                return 10;
            }
        }
        #endregion
    }
}
