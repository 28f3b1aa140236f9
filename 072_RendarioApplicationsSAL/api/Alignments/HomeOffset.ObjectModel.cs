// Part of the home offset that no part holds: the typed object model parameter behind its value and limits, made
// once from the session and the object name that the constructor keeps.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Alignments
{
    public partial class HomeOffset
    {
        private TypedObjectModelObject<ParameterFloat> GetHomeOffsetObject()
        {
            if (homeOffsetObject == null)
            {
                homeOffsetObject = new TypedObjectModelObject<ParameterFloat>(sessionInfo, objectName);
            }

            return homeOffsetObject;
        }
    }
}
