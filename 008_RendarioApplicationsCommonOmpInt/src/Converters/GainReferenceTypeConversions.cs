/*
 * Converts between GainReferenceType values and fixed display strings, in both directions, as
 * extension methods. Both switches use the same four constants, so editing one constant changes
 * the text produced and the text accepted together, and round trips keep working. Any value or
 * string outside these four throws ArgumentOutOfRangeException rather than falling back to a
 * default.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Interface.Converters
{
    public static class GainReferenceTypeConversions
    {
        private const string PostCountingReferenceDescription = "PostCounting Gain";
        private const string IntegratingGainReferenceDescription = "Integrating Gain";
        private const string NormalGainReferenceDescription = "Normal";
        private const string NoiseReductionGainReferenceDescription = "Noise reduction";

        public static string ToDescription(this GainReferenceType gainReferenceType)
        {
            switch (gainReferenceType)
            {
                case GainReferenceType.PostCounting:
                    return PostCountingReferenceDescription;
                case GainReferenceType.Integrating:
                    return IntegratingGainReferenceDescription;
                case GainReferenceType.Normal:
                    return NormalGainReferenceDescription;
                case GainReferenceType.NoiseReduction:
                    return NoiseReductionGainReferenceDescription;
                default:
                    // An enum value with no case here, including an undefined numeric cast, throws
                    // instead of returning an empty description.
                    throw new ArgumentOutOfRangeException(nameof(gainReferenceType), gainReferenceType, null);
            }
        }

        public static GainReferenceType ToGainReferenceType(this string description)
        {
            // String matching is exact and case-sensitive: "normal" or "Normal " with a trailing
            // space is rejected. A null description reaches the default case and throws.
            switch (description)
            {
                case PostCountingReferenceDescription:
                    return GainReferenceType.PostCounting;
                case IntegratingGainReferenceDescription:
                    return GainReferenceType.Integrating;
                case NormalGainReferenceDescription:
                    return GainReferenceType.Normal;
                case NoiseReductionGainReferenceDescription:
                    return GainReferenceType.NoiseReduction;
                default:
                    // The offending string is passed as the actual value, so it appears in the
                    // exception message.
                    throw new ArgumentOutOfRangeException(nameof(description), description, null);
            }
        }
    }

}
