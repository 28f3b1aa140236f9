// Added: the lamella parameters stored with a batch position, written from their callers (the screens' batch positions data access), which only copy them.
using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel
{
    [DataContract]
    public class LamellaParameters : ILamellaParameters
    {
        public LamellaParameters()
        {
        }

        public LamellaParameters(ILamellaParameters other)
        {
        }
    }
}
