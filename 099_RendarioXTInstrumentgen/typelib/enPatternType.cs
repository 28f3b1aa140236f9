// Stands in for enPatternType of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// With no explicit values, each member's number is its position counted from 0, so
    /// enPatternType_Line is 0 and is the default, and PATTERN_MULTI_ENDPOINT is 37.
    /// </summary>
    public enum enPatternType
    {
        enPatternType_Line,
        enPatternType_Rectangle,
        enPatternType_Circle,
        enPatternType_Polygon,
        enPatternType_Arc,
        enPatternType_Bitmap,
        enPatternType_Free,
        enPatternType_Spot,
        /// <summary>
        /// Each prefix group repeats the shape names but keeps counting, so a rectangle is 1, 8, 23
        /// or 27 under enPatternType_, ePatternType_, the bare name and PATTERN_, and these values
        /// compare unequal.
        /// </summary>
        ePatternType_Rectangle,
        ePatternType_Circle,
        ePatternType_CleaningCrossSection,
        ePatternType_Line,
        ePatternType_Polygon,
        ePatternType_Bitmap,
        ePatternType_RegularCrossSection,
        ePatternType_StreamFile,
        ePatternType_EndpointDetection,
        ePatternType_ITEndpointDetection,
        ePatternType_Point,
        /// <summary>
        /// The bare Bitmap is 19, which is distinct from the 5, 13 and 32 of the other bitmap
        /// names.
        /// </summary>
        Bitmap,
        Line,
        PatternGroup,
        RasterLine,
        Rectangle,
        RedepositionSpaceMap,
        StreamFileList,
        VectorCell,
        PATTERN_RECTANGLE,
        PATTERN_CIRCLE,
        PATTERN_CLEANING_CROSS_SECTION,
        PATTERN_LINE,
        PATTERN_POLYGON,
        PATTERN_BITMAP,
        PATTERN_REGULAR_CROSS_SECTION,
        PATTERN_STREAMFILE,
        PATTERN_ARC,
        PATTERN_HOLE,
        PATTERN_MULTI_ENDPOINT,
    }
}
