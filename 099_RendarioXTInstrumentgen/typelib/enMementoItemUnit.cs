// Stands in for enMementoItemUnit of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Values follow declaration order from 0, so kMementoUnitCollection is 0 and is the default,
    /// and kMementoUnitUnknown, the last of 42 members, is 41.
    /// </summary>
    public enum enMementoItemUnit
    {
        kMementoUnitCollection,
        /// <summary>
        /// From here each unit is followed by its collection form, so a scalar unit sits at an odd
        /// value and its collection at the next even one: kMementoUnitMeter is 15 and
        /// kMementoUnitMeterCollection is 16.
        /// </summary>
        kMementoUnitBool,
        kMementoUnitBoolCollection,
        kMementoUnitDate,
        kMementoUnitDateCollection,
        kMementoUnitDegree,
        kMementoUnitDegreeCollection,
        kMementoUnitDouble,
        kMementoUnitDoubleCollection,
        kMementoUnitInteger,
        kMementoUnitIntegerCollection,
        kMementoUnitLongInt,
        kMementoUnitLongIntCollection,
        kMementoUnitMagnification,
        kMementoUnitMagnificationCollection,
        kMementoUnitMeter,
        kMementoUnitMeterCollection,
        kMementoUnitMicroampere,
        kMementoUnitMicroampereCollection,
        kMementoUnitMicrometer,
        kMementoUnitMicrometerCollection,
        kMementoUnitMicronsPerVolt,
        kMementoUnitMicronsPerVoltCollection,
        kMementoUnitMillimeter,
        kMementoUnitMillimeterCollection,
        kMementoUnitNanometer,
        kMementoUnitNanometerCollection,
        kMementoUnitPascal,
        kMementoUnitPascalCollection,
        kMementoUnitRadian,
        kMementoUnitRadianCollection,
        kMementoUnitSpanDouble,
        kMementoUnitSpanDoubleCollection,
        kMementoUnitSpanInteger,
        kMementoUnitSpanIntegerCollection,
        kMementoUnitString,
        kMementoUnitStringCollection,
        kMementoUnitTime,
        kMementoUnitTimeCollection,
        kMementoUnitVolt,
        kMementoUnitVoltCollection,
        /// <summary>
        /// Unknown has no collection partner, and adding a member anywhere above it shifts every
        /// later value and breaks the odd-scalar, even-collection pairing.
        /// </summary>
        kMementoUnitUnknown,
    }
}
