using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Object model wrapper of parameter axes mask representing it to the SAL.
    /// </summary>
    internal class OMObjectParameterAxesMask : ObjectModelObject
    {
        /// <summary>
        /// the constructor.
        /// </summary>
        public OMObjectParameterAxesMask(ISessionInformation sessionInfo, string objectName): base(sessionInfo, objectName) { }

        /// <summary>
        /// Returns the current value of represented axes mask object.
        /// </summary>
        public StageAxisMask GetValue()
        {
            // COM errors are not wrapped here; they reach the caller as COMException.
            return StageAxisHelper.GetAxisMask(((IParameterAxesMask2)OMObject).GetValue());
        }
    }
}
