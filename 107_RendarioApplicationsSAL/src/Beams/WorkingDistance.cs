/*
 * Three length-valued working-distance wrappers: two control items built on the NoDegauss float
 * control base, one for the working distance and one for the Mui variant, and a eucentric working
 * distance exposed as a plain float parameter. Each class only forwards the session and object
 * name to its base.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class WorkingDistance : ObjectModelControlItemFloatNoDegauss<Length>, IWorkingDistance
	{
		public WorkingDistance(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}

    internal class EucentricWorkingDistance : ObjectModelParameterFloat<Length>, IEucentricWorkingDistance
    {
        public EucentricWorkingDistance(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

	internal class MuiWorkingDistance : ObjectModelControlItemFloatNoDegauss<Length>, IMuiWorkingDistance
	{
		public MuiWorkingDistance(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
