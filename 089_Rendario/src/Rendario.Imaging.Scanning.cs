/*
 * Declares the shared vocabulary for scanning: serializable enums for scan shape, direction,
 * orientation, multipass, synchronization, fill, buffer encoding and file-write policy, plus
 * interfaces for alignment settings, rendering timing and raw acquisition buffers. It holds only
 * declarations, with no executable logic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using Rendario.Imaging.Common;

using Rendario.Imaging.Scanning;

namespace Rendario
{
    namespace Imaging
    {
        namespace Scanning
        {
            /// <summary>
            /// Members here, and in every enum below except PatternPointMask, have no explicit
            /// values, so they number from 0 in declaration order; reordering members changes the
            /// integers stored or serialized.
            /// </summary>
            [Serializable()]
            public enum CircleScanType
            {
                InnerToOuter,
                OuterToInner
            }

            [Serializable()]
            public enum FillStyle
            {
                Solid,
                Frame
            }

            [Serializable()]
            public enum GenerationStrategy
            {
                UseAlignments,
                DoNotUseAlignments
            }

            /// <summary>
            /// Both properties are read-write, so every implementer must provide setters as well as
            /// getters.
            /// </summary>
            public interface IScanAlignments
            {
                Range Range { get; set; }
                double SlewRate { get; set; }
            }

            public interface IScanRenderingProperties
            {
                double TargetDwellTimeResolution { get; set; }
                double GatePulseIdleTime { get; set; }
            }

            [Serializable()]
            public enum MultiPass
            {
                /// <summary>
                /// None is 0, so an uninitialized MultiPass field defaults to None; the same holds
                /// for None in ScanSynchronizationType and SynchronizationSourceType.
                /// </summary>
                None,
                OneOrientation,
                AllOrientations
            }

            [Serializable()]
            public enum PatternAcquisitionBufferEncoding
            {
                Signed,
                Unsigned,
                Float,

                RGB,
                BGR
            }

            [Serializable()]
            public enum PatternDataFileWriteOptions
            {
                FailIfExists,
                OverwriteExisting
            }

            [Serializable()]
            [Flags()]
            public enum PatternPointMask : int
            {
                /// <summary>
                /// Each value is a separate bit, so a point can carry several at once, e.g.
                /// AcqEnabled | Wait is 129; test a flag with a bitwise AND.
                /// </summary>
                AcqEnabled = 1, BeamBlank = 2, Wait = 128
            }

            /// <summary>
            /// Although it does not extend IEnumerable&lt;T&gt;, declaring GetEnumerator lets
            /// foreach iterate it through C#'s pattern-based lookup.
            /// </summary>
            public interface RawPatternAcquisitionBufferImplBase<T>
            {
                IntPtr Ptr(int offset);
                T Get(int index);
                void Set(int index, T value);

                IEnumerator<T> GetEnumerator();
            }

            [Serializable()]
            public enum ScanDirection
            {
                Forward,
                Backward
            }

            [Serializable()]
            public enum ScanOrientation
            {
                Horizontal,
                Vertical
            }

            [Serializable()]
            public enum ScanSynchronizationType
            {
                None,
                Pixel,
                Line,
                Frame
            }

            [Serializable()]
            public enum ScanType
            {
                Regular,
                Serpentine
            }

            [Serializable()]
            public enum SynchronizationSourceType
            {
                None,
                Mains,
                Input1,
                Input2,
                Input3,
                Input4
            }
        }
    }
}
