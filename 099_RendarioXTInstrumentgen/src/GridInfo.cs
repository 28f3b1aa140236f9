/*
 * Describes one grid for exchange with COM by its ID, position, coordinate mask, coordinate system
 * and relative angle, laid out in field order with 8-byte packing.
 */
using System;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    [Guid("8D087A2F-E727-4A55-BAC7-BC648A575E32")]
    public struct GridInfo
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string ID;
        public Coordinates gridPosition;
        public CoordinateMask mask;
        public CoordinateSystemType coordinatesSystem;
        public double RelativeAngleOfPosition;
    }

}
