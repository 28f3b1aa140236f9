/*
 * Column control object that always reports IsAvailable as false. Its only operation throws
 * NotSupportedException, so no beam current or high voltage value is ever sent to the object
 * model.
 */
using System;

using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class ColumnControl : ObjectModelObject, IColumnControl
    {
        public override bool IsAvailable => false;

        #region construction/destruction
        public ColumnControl(ISessionInformation sessionInfo, string objectName) : base(sessionInfo,objectName)
        {
        }
        #endregion

        public void SetBeamCurrentIndexAndHighVoltage(Current beamCurrent, Voltage highVoltage)
        {
            throw new NotSupportedException();
        }
    }

}
