/*
 * Holds one measured atlas alignment and makes it serializable as a data contract. The constructor
 * stamps it with the local time, and equality compares rotation, translation and that stamp. Two
 * alignments with the same numbers made at different moments are therefore unequal. Optics and
 * acquisition are kept only to rebuild the imaging context.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.AtlasAlignment
{
    /// <summary>
    /// A measured atlas alignment: rotation (radians) and translation (metres, reference system),
    /// with the optics and acquisition it was measured with and when.
    /// </summary>
    [DataContract]
    public class AlignmentTransformation : IAlignmentTransformation
    {
        public AlignmentTransformation(double rotation, SizeF translation, Optics optics, Acquisition acquisition)
        {
            Rotation = rotation;
            Translation = translation;
            Optics = optics;
            Acquisition = acquisition;
            // Local clock time at construction; this stamp tells a newly measured alignment from
            // an older one, as the batch-position sample check relies on.
            TimeStamp = DateTime.Now;
        }

        [DataMember]
        public DateTime TimeStamp { get; private set; }
        [DataMember]
        public double Rotation { get; private set; }
        [DataMember]
        public SizeF Translation { get; private set; }
        [DataMember]
        public Optics Optics { get; private set; }
        [DataMember]
        public Acquisition Acquisition { get; private set; }

        /// <summary>
        /// A new proxy is made on each call, and the context is built from the stored optics and
        /// acquisition.
        /// </summary>
        public MicroscopeImagingContext GetImagingContext() => new MicroscopeImagingContextProxy().GetContext(Optics, Acquisition);

        /// <summary>
        /// Exact comparison of the double and float values; Optics and Acquisition are left out,
        /// and GetHashCode XORs the same three fields so that it agrees with Equals.
        /// </summary>
        public bool Equals(IAlignmentTransformation other) =>
            other != null && Rotation == other.Rotation && Translation == other.Translation && TimeStamp == other.TimeStamp;

        public override bool Equals(object obj) => Equals(obj as IAlignmentTransformation);

        public override int GetHashCode() => Rotation.GetHashCode() ^ Translation.GetHashCode() ^ TimeStamp.GetHashCode();
    }
}
