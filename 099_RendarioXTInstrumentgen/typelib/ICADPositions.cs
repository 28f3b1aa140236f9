// Stands in for ICADPositions of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Holds a list of points as a COM dispatch interface with fixed DispIds and InternalCall
    /// members. Each point pairs a point number and CAD X/Y with stage X/Y.
    /// </summary>
    public interface ICADPositions
    {
        /// <summary>
        /// Reads a point by its positional Index and returns all five values through out
        /// parameters. AddPoint and RemovePoint use pointnumber instead, so the index and the point
        /// number are separate integers.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void GetPoint([InAttribute()] int Index, out int pointnumber, out double cadX, out double cadY, out double stageX, out double stageY);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void AddPoint([InAttribute()] int pointnumber, [InAttribute()] double cadX, [InAttribute()] double cadY, [InAttribute()] double stageX, [InAttribute()] double stageY);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void RemovePoint([InAttribute()] int pointnumber);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void Clear();
        int Count { get; }
    }
}
