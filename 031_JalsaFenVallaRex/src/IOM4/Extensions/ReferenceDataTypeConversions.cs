/*
 * Translates reference data types in both directions between the IOM4 acquisition wrapper enum and
 * the JalsaFen interface enum, as extension methods. Each direction maps the four kinds Dark,
 * Gain, GainAndOffset and Linearization one to one, and throws ArgumentOutOfRangeException for any
 * other value. So converting one of these four kinds to the other enum and back returns the value
 * it started from.
 */
using System;
using Iom4AcquisitionRCW;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.IOM4.Extensions
{
    /// <summary>
    /// Provides extension methods to convert IOM4 reference data type to its JalsaFen OMP counterparts,
    /// and vice versa.
    /// </summary>
    public static class ReferenceDataTypeConversions
    {
        /// <summary>
        /// Converts <paramref name="referenceDataType"/> into an instance of <see cref="JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType"/>.
        /// </summary>
        public static JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType ToOmpReferenceDataType(this Iom4AcquisitionRCW.ReferenceDataType referenceDataType)
        {
            // The mapping goes case by case rather than casting the underlying number, so the two
            // enums need not share numeric values.
            switch (referenceDataType)
            {
            case Iom4AcquisitionRCW.ReferenceDataType.ReferenceDataType_Dark:
                return JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType.Dark;
            case Iom4AcquisitionRCW.ReferenceDataType.ReferenceDataType_Gain:
                return JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType.Gain;
            case Iom4AcquisitionRCW.ReferenceDataType.ReferenceDataType_GainAndOffset:
                return JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType.GainAndOffset;
            case Iom4AcquisitionRCW.ReferenceDataType.ReferenceDataType_Linearization:
                return JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType.Linearization;
            default:
                // An enum variable can hold any integer of its underlying type, so undefined
                // values and kinds that have no case here end up in this branch. The exception
                // carries the value that could not be mapped.
                throw new ArgumentOutOfRangeException(nameof(referenceDataType), referenceDataType, null);
            }
        }

        /// <summary>
        /// Converts <paramref name="referenceDataType"/> into an instance of <see cref="Iom4AcquisitionRCW.ReferenceDataType"/>.
        /// </summary>
        public static Iom4AcquisitionRCW.ReferenceDataType ToIomReferenceDataType(this JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType referenceDataType)
        {
            // This mirrors the mapping above, so a kind added to either enum needs a case in both
            // methods to keep round trips intact.
            switch (referenceDataType)
            {
            case JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType.Dark:
                return Iom4AcquisitionRCW.ReferenceDataType.ReferenceDataType_Dark;

            case JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType.Gain:
                return Iom4AcquisitionRCW.ReferenceDataType.ReferenceDataType_Gain;

            case JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType.GainAndOffset:
                return Iom4AcquisitionRCW.ReferenceDataType.ReferenceDataType_GainAndOffset;

            case JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType.Linearization:
                return Iom4AcquisitionRCW.ReferenceDataType.ReferenceDataType_Linearization;
            default:
                // This branch is also reached by an undefined number cast into the enum, for
                // example 42 cast to ReferenceDataType.
                throw new ArgumentOutOfRangeException(nameof(referenceDataType), referenceDataType, null);
            }
        }
    }
}
