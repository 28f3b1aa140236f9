/*
 * Checks that the extension methods translating reference data types between the acquisition
 * server's enum and the application's camera-capabilities enum pair each of the four listed
 * members one to one. It also checks that a value outside those members makes either direction
 * throw ArgumentOutOfRangeException.
 */
using System;
using JalsaFen.VallaRex.IOM4.Extensions;
using Xunit;
using IomReferenceDataType = Iom4AcquisitionRCW.ReferenceDataType;
using OmpReferenceDataType = JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType;

namespace JalsaFen.VallaRex.Tests
{
    public class ReferenceDataTypeConversionsTests
    {
        [Theory]
        [InlineData(IomReferenceDataType.ReferenceDataType_Dark, OmpReferenceDataType.Dark)]
        [InlineData(IomReferenceDataType.ReferenceDataType_Gain, OmpReferenceDataType.Gain)]
        [InlineData(IomReferenceDataType.ReferenceDataType_GainAndOffset, OmpReferenceDataType.GainAndOffset)]
        [InlineData(IomReferenceDataType.ReferenceDataType_Linearization, OmpReferenceDataType.Linearization)]
        public void Server_and_application_reference_types_map_one_to_one_both_ways(IomReferenceDataType iom, OmpReferenceDataType omp)
        {
            // Each InlineData row is checked in both directions, so a mapping that holds only one
            // way fails here.
            Assert.Equal(omp, iom.ToOmpReferenceDataType());
            Assert.Equal(iom, omp.ToIomReferenceDataType());
        }

        [Fact]
        public void Undefined_values_are_rejected_in_both_directions()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => ((IomReferenceDataType)42).ToOmpReferenceDataType());
            Assert.Throws<ArgumentOutOfRangeException>(() => ((OmpReferenceDataType)42).ToIomReferenceDataType());
        }
    }
}
