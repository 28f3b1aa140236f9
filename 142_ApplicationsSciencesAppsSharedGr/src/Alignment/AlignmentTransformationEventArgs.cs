using System;
using System.Drawing;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public class AlignmentTransformationEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the measured transform to subscribers of the alignment event.
        /// </summary>
        public AlignmentTransformationEventArgs(double rotation, SizeF translation)
        {
            Rotation = rotation;
            Translation = translation;
        }

        /// <summary>
        /// Rotation angle (in radians), to transform from aligned to sample position
        /// </summary>
        public double Rotation { get; }

        /// <summary>
        /// Translation (in meters), to transform from aligned to sample position
        /// </summary>
        public SizeF Translation { get; }
    }
}
