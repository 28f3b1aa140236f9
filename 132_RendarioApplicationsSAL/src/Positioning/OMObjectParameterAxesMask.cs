/*
 * Reads the object-model axes-mask parameter named at construction and turns the server mask into
 * a StageAxisMask through StageAxisHelper.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Defines the available and moveable axes.
    /// </summary>
    internal class OMObjectParameterAxesMask : ObjectModelObject
    {
        public OMObjectParameterAxesMask(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public StageAxisMask GetValue()
        {
            // Each call queries the object model; no value is cached.
            return StageAxisHelper.GetAxisMask(((xTInstrument.IParameterAxesMask2)this.OMObject).GetValue());
        }
    }
}
