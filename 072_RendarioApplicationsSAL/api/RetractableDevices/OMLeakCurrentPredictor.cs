// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>The instrument's prediction of how much a pattern list raises the mirror detector's leak current.</summary>
    internal class OMLeakCurrentPredictor : ObjectModelObject
    {
        public OMLeakCurrentPredictor(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public double GetLeakCurrentIncrease(object patternList)
        {
            return this.GetOMObject<ILeakCurrentPredictor>().GetLeakCurrentIncrease(patternList);
        }
    }
}
