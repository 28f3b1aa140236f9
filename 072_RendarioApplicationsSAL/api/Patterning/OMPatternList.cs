// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>One of the instrument's pattern lists, as the object model holds it.</summary>
    internal class OMPatternList : ObjectModelObject
    {
        public OMPatternList(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>The object model's pattern list itself, to hand on to the instrument.</summary>
        public object PatternList
        {
            get { return this.OMObject; }
        }
    }
}
