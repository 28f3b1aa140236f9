/*
 * Bitmap pattern: a rectangular pattern whose shape comes from an image file, created on the
 * server through the factory's CreateBitmap. Its values are pushed to the server pattern twice
 * through the same SetServerPatternProperties routine, once before the pattern is added to the
 * server list and once after. The second pass adds a short pause before Depth is written. Each
 * write first records the property name, so a COMException can be turned into a message naming the
 * failing property and logged before it is rethrown. ValidateServerPattern checks the server's
 * depth and that the file exists.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using SDBPATTERNEXLIBLib;
using xTInstrument;

namespace Rendario.Applications.SAL.Patterning
{
    internal class PatternBitmap : RectangularPattern, IPatternBitmap, IEndpointDetectionPattern
    {
        private string filename;
        /// <summary>
        /// Null leaves the server's FixedAspect parameter untouched.
        /// </summary>
        private bool? fixedAspectRatio;
        public bool? FixedAspectRatio
        {
            get { return fixedAspectRatio; }
            set { fixedAspectRatio = value; }
        }

        /// <summary>
        /// Passes a zero Length to the rectangular base for the value that comes between size and
        /// rotation; the filename is kept locally.
        /// </summary>
        public PatternBitmap(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, string filename, Size<Length> size, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, new Length(0.0), rotation)
        {
            this.filename = filename;
        }

        #region Properties

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        #endregion Properties

        #region Methods overridden from base class

        public override object Clone()
        {
            // MemberwiseClone is shallow, so reference-typed fields are shared with the copy
            // rather than duplicated.
            return MemberwiseClone();
        }

        public override void AddOffset(Length x, Length y)
        {
            // Shifts only the centre; size and rotation are unchanged.
            centerLocation.X += x;
            centerLocation.Y += y;
        }

        public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
        {
            lock (this)
            {
                try
                {
                    // A factory failure is wrapped in SALPatterningException with the original as
                    // the inner exception.
                    return serverPatternFactory.CreateBitmap();
                }
                catch (Exception e)
                {
                    throw new SALPatterningException("Could not create create server pattern", e);
                }
            }
        }

        public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
        {
            // The cast throws InvalidCastException unless the server pattern is a PatternBitmapEx;
            // false skips the pause used after adding.
            this.SetServerPatternProperties((PatternBitmapEx)serverPattern, false);
        }


        public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
        {
            SetServerPatternProperties((PatternBitmapEx)serverPattern, true);
        }

        public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
        {
            var patternBitmap = (PatternBitmapEx)serverPattern;
            // Depth is read back from the server pattern, not from the local field; a value of
            // zero or less fails validation.
            double depth = patternBitmap.Depth.Value;
            if (depth <= 0.0)
                throw new SALPatterningException(string.Format("Pattern has an invalid depth of {0}", depth));

            // The filename is written to the server before its existence is checked on the local
            // file system.
            patternBitmap.FileName.Value = this.filename;
            if (!File.Exists(filename))
                throw new SALPatterningException(string.Format("File '{0}' does not exist.", filename));
        }

        public override string ToString()
        {
            return string.Format("Rectangle(x={0} y={1} filename={2} rotation={3})", new Object[] { CenterLocation.X, CenterLocation.Y, filename, rotation });
        }


        #endregion Methods overridden from base class


        #region Local Methods

        private void SetServerPatternProperties(PatternBitmapEx serverPattern, bool updateAferAddToServerList)
        {
            // Resolved before the try, so an unsupported application fails with its own message
            // instead of a property-name message.
            PatternApplication serverApplication = null;
            if (PatterningApplication != null)
            {
                serverApplication = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
                if (serverApplication == null)
                {
                    throw new SALPatterningException("Patterning application is not supported");
                }
            }

            // Tracks the property being written, so the catch blocks can say which write failed.
            var propertyName = "";
            try
            {
                // Application and Beam are written only when they differ from the server's current
                // value.
                if (serverApplication != null && serverApplication != serverPattern.Application)
                {
                    propertyName = "Application";
                    serverPattern.Application = serverApplication;
                }
                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
                {
                    propertyName = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
                }
                propertyName = "Width";
                // Width takes size.Width and Length takes size.Height.
                serverPattern.Width.Value = (double)size.Width;
                propertyName = "Length";
                serverPattern.Length.Value = (double)size.Height;
                propertyName = "FileName";
                serverPattern.FileName.Value = filename;
                propertyName = "CenterX";
                serverPattern.CenterX.Value = (double) CenterLocation.X;
                propertyName = "CenterY";
                serverPattern.CenterY.Value = (double) CenterLocation.Y;
                propertyName = "Rotation";
                // Rotation is sent mirrored against a full turn in radians: a rotation of π/2 is
                // sent as 2π − π/2 = 3π/2.
                serverPattern.Rotation.Value = GetFlippedRotation();
                // A failure inside AssignPatternParameters reports this generic name, because that
                // method sets several properties.
                propertyName = "unspecified IPatternShapeEx parameter";
                AssignPatternParameters(serverPattern);


                // The optional settings below are written only when they are not null; otherwise
                // the server keeps its own values.
                if (area != null)
                {
                    propertyName = "Area";
                    serverPattern.Area.Value = area.Value;
                }

                if (overlap != null)
                {
                    propertyName = "OverlapX";
                    // Overlap is sent as a fraction, so 50% becomes 0.5.
                    serverPattern.OverlapX.Value = overlap.Value.X.GetValue(PercentType.Fraction);
                    propertyName = "OverlapY";
                    serverPattern.OverlapY.Value = overlap.Value.Y.GetValue(PercentType.Fraction);
                }
                if (pitch != null)
                {
                    propertyName = "PitchX";
                    serverPattern.PitchX.Value = (double)pitch.Value.X;
                    propertyName = "PitchY";
                    serverPattern.PitchY.Value = (double)pitch.Value.Y;
                }
                if (scanType != null)
                {
                    propertyName = "ScanType";
                    serverPattern.ScanType.Value = ScanTypeHelper.GetRectangularScanType(scanType.Value);
                }
                if (scanDirection != null)
                {
                    propertyName = "ScanDirection";
                    serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerRectangularScanDirection(scanDirection.Value);
                }
                if (fixedAspectRatio != null)
                {
                    propertyName = "FixedAspect";
                    serverPattern.FixedAspect.Value = fixedAspectRatio.Value;
                }
                // Only the update after adding to the server list pauses here, before depth, dose,
                // pass count and total time are written.
                if (updateAferAddToServerList)
                {
                    Sleeping.Sleep(0, 266, "SetServerPatternProperties", "d:\\snaps\\workspace\\s_Build-SalImplementation_master\\Sources\\Patterning\\PatternBitmap - NeedlePositionNotSupported.cs");
                }

                propertyName = "Depth";
                // Depth is written unconditionally, after the geometry and optional settings.
                serverPattern.Depth.Value = (double)depth;
                // Dose is written only if the server pattern also implements
                // IPatternShapeControlEx; otherwise it is skipped without error, and the value is
                // converted from SAL units by PatternShape.
                if (dose != null && serverPattern is IPatternShapeControlEx)
                {
                    propertyName = "Dose";
                    ((IPatternShapeControlEx)serverPattern).Dose.Value = PatternShape.ConvertDoseFromSALUnits(((Quantity)dose).Value);
                }
                if (passes != null)
                {
                    propertyName = "PassCount";
                    serverPattern.PassCount.Value = passes.Value;
                }
                if (totalTime != null)
                {
                    propertyName = "TotalTime";
                    serverPattern.TotalTime.Value = ((Quantity)totalTime).Value;
                }
            }
            catch(COMException e)
            {
                // COM errors are mapped by HRESULT to a message naming the property, and logged
                // before being thrown.
                SALPatterningException patternException = TranslateServerExceptionToErrorMessages(e, propertyName);
                SalLogger.LogException(patternException, "");
                throw patternException;
            }
            catch (Exception e)
            {
                // Any other failure is wrapped with the property name and the original message.
                throw new SALPatterningException("Could not set pattern property, '" + propertyName + "', due to error: " + e.Message, e);
            }
        }

        #endregion


        #region Implementation of IPattern

        /// <summary>
        /// Explicit interface implementation that forwards to the inherited GISNeedlePosition
        /// property.
        /// </summary>
        string IPattern.GISNeedlePosition
        {
            get { return GISNeedlePosition; }
            set { GISNeedlePosition = value; }
        }

        #endregion
    }
}
