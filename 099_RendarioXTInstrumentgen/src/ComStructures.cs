/*
 * Defines the value types and enumerations passed across the COM boundary to the instrument
 * objects. Every struct uses sequential layout with 8-byte packing, so its fields sit in declared
 * order and line up with the native structs. Strings travel as BSTRs and one field travels as a
 * VARIANT. The geometry types nest: a circular sector embeds a circle, which embeds a center
 * point. The grid-holder state struct is the element type of the arrays taken by the quick-flip
 * controls. Warning 1591 (missing XML documentation) is turned off for the whole file and restored
 * at its end.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{

#region Structures

    /// <summary>
    /// A slice of a circle bounded by MinAngle and MaxAngle; the struct itself does not check that
    /// MinAngle is below MaxAngle.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("BC836AA6-029E-44E5-8E74-B8D84077A058")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct BulkHolder2DCircularSector
    {
        /// <summary>
        /// Embedded by value, so the circle's center and radius come first in memory, before the
        /// two angles.
        /// </summary>
        public BulkHolder2DCircle Circle;
        public double MinAngle;
        public double MaxAngle;
    }


    [global::System.Runtime.InteropServices.Guid("82C3549A-646A-450B-8441-AB229D09D657")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct BulkHolder2DCircle
    {
        /// <summary>
        /// Embedded by value ahead of radius, so the point's fields fill the start of the struct.
        /// </summary>
        public BulkHolder2DPoint Center;
        public double radius;
    }

    /// <summary>
    /// Two doubles with no padding between them, 16 bytes in all, ordered x then y.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct AperturesVelocity
    {
        public double x;
        public double y;
    }


    /// <summary>
    /// The struct does not enforce lowerBound being at most upperBound; it carries whatever the two
    /// sides write.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct AperturesRange
    {
        public double lowerBound;
        public double upperBound;
    }


    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct AperturesPosition
    {
        public double x;
        public double y;
    }


    [global::System.Runtime.InteropServices.Guid("9764203A-F0B5-4048-BFE0-15F44F07B977")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct AutomaticQuickFlipGridHolderState
    {
        /// <summary>
        /// Sent as a BSTR, so a null string crosses as a null BSTR, and the ID must match the one
        /// the control methods take.
        /// </summary>
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string gridHolderID;
        /// <summary>
        /// Used for target states in flip requests.
        /// </summary>
        public enAutomaticQuickFlipHolderState State;
    }


    [global::System.Runtime.InteropServices.Guid("6FCFB52B-0BA8-4508-BBE6-45B5AAF2D53F")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct AutomaticQuickFlipGridHolderControllabilityInfo
    {
        /// <summary>
        /// A 16-bit integer, not a bool, so it matches a two-byte native field; with 8-byte packing
        /// on a 64-bit process, 6 bytes of padding follow it so that the BSTR pointer starts at
        /// offset 8.
        /// </summary>
        public short IsControllable;
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string moduleID;
        public int hintID;
        /// <summary>
        /// UnmanagedType.Struct on an object field sends it as a VARIANT, so parameters can hold
        /// any value a VARIANT can carry, including none.
        /// </summary>
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public object parameters;
    }


    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct AxisRange
    {
        public double min;
        public double Max;
        /// <summary>
        /// Tells which bounds the range has, picked from AxisRangeType; min and Max are always
        /// present in memory whatever the type.
        /// </summary>
        public AxisRangeType Type;
    }


    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct AllowedPositionRange
    {
        /// <summary>
        /// Both limits apply only within the coordinate system and navigation view named by the
        /// last two fields.
        /// </summary>
        public PositionLimit minimum;
        public PositionLimit maximum;
        public CoordinateSystemType coordinateSystem;
        public NavigationViewType forView;
    }


    [global::System.Runtime.InteropServices.Guid("15FCF89F-3B99-4283-A342-66104673F8E3")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct ApertureDefinition
    {
        /// <summary>
        /// Identifies the aperture that the type and the two diameters describe.
        /// </summary>
        public int Index;
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string ApertureType;
        public double PrimaryDiameter;
        public double SecondaryDiameter;
    }

#endregion

#region Enumerations

    /// <summary>
    /// Bit flags: X is 1, Y is 2, and XY is their OR, 1 | 2 = 3, so testing a mask against either
    /// bit picks out that axis.
    /// </summary>
    public enum AperturesAxisMask {
        AperturesXAxis = 1,
        AperturesYAxis = 2,
        AperturesXYAxis = AperturesXAxis | AperturesYAxis
    };

    /// <summary>
    /// No values are given, so members count up from 0 in declared order: AperturesDefaultProfile
    /// is 0 and AperturesLowestVelocityProfile is 6. Moving or inserting a member would change the
    /// numbers sent to COM.
    /// </summary>
    public enum AperturesMotionProfile {
        AperturesDefaultProfile,
        AperturesHomeProfile,
        AperturesSafeProfile,
        AperturesAlignProfile,
        AperturesXferTestProfile,
        AperturesLowerVelocityProfile,
        AperturesLowestVelocityProfile,
    };

    public enum AperturesAxisMoveDirection {
        /// <summary>
        /// Explicit 0 and 1, so the direction values hold even if the members are reordered.
        /// </summary>
        AperturesNegativeDirection = 0,
        AperturesPositiveDirection = 1
    };

    /// <summary>
    /// Numbered 0 to 3 in declared order, from unbounded to bounded.
    /// </summary>
    public enum AxisRangeType
    {
        unbounded,
        leftbounded,
        rightbounded,
        bounded
    }

    /// <summary>
    /// Numbered 0 to 2 in declared order, so the order of members decides the value sent across.
    /// </summary>
    public enum BeamShiftPolicy
    {
        enBeamShiftPolicy_NoBeamShift,
        enBeamShiftPolicy_PreferBeamShiftNeverReset,
        enBeamShiftPolicy_PreferBeamShiftOrReset
    }

    /// <summary>
    /// Numbered 0 to 3 in declared order: aligned approach, aligned final, default approach,
    /// default final.
    /// </summary>
    public enum AutomaticQuickFlipGridHolderPositionType
    {
        AutomaticQuickFlipGridHolderPositionType_AlignedApproach,
        AutomaticQuickFlipGridHolderPositionType_AlignedFinal,
        AutomaticQuickFlipGridHolderPositionType_DefaultApproach,
        AutomaticQuickFlipGridHolderPositionType_DefaultFinal,
    }

    /// <summary>
    /// Explicit numbers 117 to 121 give each event a fixed ID that does not depend on position, so
    /// a new member needs a number of its own.
    /// </summary>
    public enum AutomaticQuickFlipGridHolderControlEvents
    {
        event_AutomaticQuickFlipGridHolderControl_GridHoldersChanged = 117,
        event_AutomaticQuickFlipGridHolderControl_GridHoldersStatesChanged = 118,
        event_AutomaticQuickFlipGridHolderControl_GridHoldersControllabilityInfoChanged = 119,
        event_AutomaticQuickFlipGridHolderControl_FlipGridHoldersToStateActionStateChanged = 120,
        event_AutomaticQuickFlipGridHolderControl_FlipGridHoldersToStateProgressChanged = 121

    };

#endregion
}

#pragma warning restore 1591
