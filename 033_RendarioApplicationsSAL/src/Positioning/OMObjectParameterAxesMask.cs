/*
 * Reads a server axes-mask parameter through IParameterAxesMask2 and converts the raw server value
 * to a SAL StageAxisMask with StageAxisHelper. Unlike StageAxesParameter, it only reads and does
 * not translate COM errors.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Positioning
{
    internal class OMObjectParameterAxesMask : ObjectModelObject
    {
        #region Constructor
        public OMObjectParameterAxesMask(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
        #endregion
        public StageAxisMask GetValue()
        {
            return StageAxisHelper.GetAxisMask(((IParameterAxesMask2)OMObject).GetValue());
        }

    }
}
