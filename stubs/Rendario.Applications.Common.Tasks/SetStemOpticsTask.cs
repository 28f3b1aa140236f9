// Stand-in for SetStemOpticsTask of the outside Rendario.Applications.Common.Tasks library: the optics task of STEM,
// which also sets the camera length nearest to the settings' one when asked.
using System;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Tasks
{
    public class SetStemOpticsTask : SetOpticsTask, ISetStemOpticsTask
    {
        public SetStemOpticsTask() : base(null)
        {
        }

        public bool SetCameraLength { get; set; }

        protected override void SetFurtherOptics(IOptics optics)
        {
            var cameraLengths = optics.Projection.CameraLengths;
            if (SetCameraLength && cameraLengths.Count > 0)
            {
                var nearest = cameraLengths.OrderBy(length => Math.Abs(length - OpticsSettings.Cameralength)).First();
                optics.Projection.CameraLengthIndex = cameraLengths.IndexOf(nearest);
            }
        }
    }
}
