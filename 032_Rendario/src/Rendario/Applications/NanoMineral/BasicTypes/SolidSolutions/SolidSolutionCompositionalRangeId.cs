/*
 * Wrapper that keeps compositional range ids apart from other Guids. Two instances are equal, and
 * hash alike, exactly when their Guids match, so the type works as a dictionary key.
 */
using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions
{
    /// <summary>
    /// Identifies one compositional range of a solid solution.
    /// </summary>
    public sealed class SolidSolutionCompositionalRangeId : IEquatable<SolidSolutionCompositionalRangeId>
    {
        public SolidSolutionCompositionalRangeId(Guid guid)
        {
            AsGuid = guid;
        }

        public Guid AsGuid { get; }

        /// <summary>
        /// Gives "SolidSolutionCompositionalRangeId-" followed by the Guid's default text.
        /// </summary>
        public string AsUniqueString() => $"{nameof(SolidSolutionCompositionalRangeId)}-{AsGuid}";

        public bool Equals(SolidSolutionCompositionalRangeId other) => other != null && AsGuid == other.AsGuid;

        public override bool Equals(object obj) => Equals(obj as SolidSolutionCompositionalRangeId);

        public override int GetHashCode() => AsGuid.GetHashCode();
    }
}
