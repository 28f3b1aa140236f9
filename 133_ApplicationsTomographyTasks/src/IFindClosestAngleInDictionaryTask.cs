/*
 * Generic task contract taking a dictionary keyed by angle and a current angle, with a settable
 * closest angle.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IFindClosestAngleInDictionaryTask<T> : ITask
    {
        Dictionary<double, T> DictionaryWithAngles { get; set; }

        double CurrentAngle { get; set; }

        double ClosestAngle { get; set; }
    }
}
