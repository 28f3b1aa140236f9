/*
 * Presents one object-model float value, typed as a Voltage, through the fine stage adjustment
 * interface; both constructors forward to the generic float base class.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Limits;
using Rendario.Applications.SAL.OM;
using System.Windows.Threading;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ElectronBeamFineStageBias : ObjectModelControlItemFloat<Voltage>, IElectronBeamFineStageAdjustment
    {
        /// <summary>
        /// Creates the item without giving an initial target or limits.
        /// </summary>
        public ElectronBeamFineStageBias(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

       /// <summary>
       /// Also gives the base a starting target voltage and the limits that bound it.
       /// </summary>
       public ElectronBeamFineStageBias(ISessionInformation sessionInfo, string objectName, Voltage initialTargetValue, Limits<Voltage> limits)
            : base(sessionInfo, objectName, initialTargetValue, limits)
        { }

    }
}
