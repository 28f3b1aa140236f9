/*
 * Describes an alignment as a rotation and a translation, stamped with a time and tied to the
 * optics and acquisition settings it belongs to, with a way to get its imaging context; instances
 * can be compared for equality.
 */
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;
using System;
using System.Drawing;

namespace Applications.SciencesAppsShared.Types.AtlasAlignment
{
    public interface IAlignmentTransformation : IEquatable<IAlignmentTransformation>
    {
        DateTime TimeStamp { get; }
        double Rotation { get; }
        SizeF Translation { get; }
        Optics Optics { get; }
        Acquisition Acquisition { get; }
        MicroscopeImagingContext GetImagingContext();
    }
}
