using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Task which finds closest angle in the Dictionary with the current angle
    /// </summary>
    public class FindClosestAngleInDictionaryTask<T> : IFindClosestAngleInDictionaryTask<T>
    {
        /// <summary>
        ///     Gets or sets Dictionary with angles
        /// </summary>
        public Dictionary<double, T> DictionaryWithAngles { get; set; }

        /// <summary>
        ///     Gets or sets Current Angle
        /// </summary>
        public double CurrentAngle { get; set; }

        /// <summary>
        ///     Gets or sets closest angle for the current angle of microscope.
        /// </summary>
        public double ClosestAngle { get; set; }

        /// <inheritdoc />
        public void Execute()
        {
            ClosestAngle = GetClosestAngleToCurrentTiltAngle();
        }

        private double GetClosestAngleToCurrentTiltAngle()
        {
            // Picks the key with the smallest absolute difference to CurrentAngle. OrderBy is
            // stable, so on a tie the key enumerated first wins. For example, keys -10 and 10 with
            // current angle 0 give whichever key is enumerated first. An empty dictionary makes
            // First throw.
            var closestAngle = DictionaryWithAngles.Keys.Select(angle => new { Angle = angle, AngleDifference = System.Math.Abs(angle - CurrentAngle) })
                                                 .OrderBy(angle => angle.AngleDifference)
                                                 .Select(angle => angle.Angle)
                                                 .First();

            return closestAngle;
        }
    }
}
