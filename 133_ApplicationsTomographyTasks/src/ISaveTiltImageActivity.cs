/*
 * Activity over an area whose tilt image saving is supplied as a delegate returning a boolean.
 */
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface ISaveTiltImageActivity : IActivityOverArea, ITask
    {
        Func<bool> SaveTiltImageFunc { get; set; }
    }
}
