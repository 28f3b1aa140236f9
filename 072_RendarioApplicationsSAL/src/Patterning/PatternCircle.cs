/*
 * Describes a circular, optionally ring-shaped, pattern and copies it onto a server-side circle
 * pattern object. The platform drives it in steps. CreateServerPattern asks the factory for an
 * empty circle. UpdateServerPatternBeforeAddToServerList and
 * UpdateServerPatternAfterAddToServerList both copy the local fields across through
 * SetServerPatternProperties. ValidateServerPattern then checks depth and field-of-view bounds
 * using the values read back from the server object; AddOffset and the property setters change
 * only local state, which reaches the server at the next update call.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Point=Rendario.Common.Quantities.Point<Rendario.Common.Quantities.Length>;

namespace Rendario.Applications.SAL.Patterning
{
   /// <summary>
   /// Rotation, dose, passes and totalTime are inherited fields used alongside the circle geometry
   /// declared here.
   /// </summary>
   internal class PatternCircle :
      PatternShape,
      IPatternCircle,
      IEndpointDetectionPattern
   {
      /// <summary>
      /// Point is a value type (it is used with Nullable), so AddOffset can change X and Y in place
      /// through this field, while the CenterLocation getter hands out a copy.
      /// </summary>
      private Point centerLocation;
      private Length outerDiameter;
      private Length innerDiameter;
      private Length depth;
      protected Percent relativeInteractionDiameter;
      /// <summary>
      /// Starts as PatternFillStyle.Lacpy and, unlike the optional settings below, is written to
      /// the server on every update.
      /// </summary>
      private PatternFillStyle fillStyle = PatternFillStyle.Lacpy;
      protected Area area;
      /// <summary>
      /// Overlap, pitch, scan type and scan direction stay null until set; a null value is skipped
      /// when copying to the server, except scan direction, which falls back to clockwise.
      /// </summary>
      protected Point<Percent>? overlap;
      protected Point? pitch;
      protected CircularScanType? scanType;
      protected CircularScanDirection? scanDirection;
      /// <summary>
      /// The radial and tangential overlap and pitch values are each checked against null and
      /// written separately.
      /// </summary>
      protected Percent overlapRadial;
      protected Percent overlapTangential;
      protected Length pitchRadial;
      protected Length pitchTangential;

      public Percent RelativeInteractionDiameter
      {
         get { return relativeInteractionDiameter; }
         set { relativeInteractionDiameter = value; }
      }

      public Area Area
      {
         get { return area; }
         set { area = value; }
      }
      
      public Point CenterLocation
      {
         get { return centerLocation; }
         set { centerLocation = value; }
      }
      
      public CircularScanType? ScanType
      {
         get { return scanType; }
         set { scanType = value; }
      }

      public CircularScanDirection? ScanDirection
      {
         get { return scanDirection; }
         set { scanDirection = value; }
      }
      
      public Length OuterDiameter
      {
         get { return outerDiameter; }
         set { outerDiameter = value; }
      }
      
      public Length InnerDiameter
      {
         get { return innerDiameter; }
         set { innerDiameter = value; }
      }
      
      public Length Depth
      {
         get { return depth; }
         set { depth = value; }
      }
      
      public Point<Percent>? Overlap
      {
         get { return overlap; }
         set { overlap = value; }
      }
      
      public Point? Pitch
      {
         get { return pitch; }
         set { pitch = value; }
      }
      
      public Percent OverlapRadial
      {
         get { return overlapRadial; }
         set { overlapRadial = value; }
      }
      
      public Percent OverlapTangential
      {
         get { return overlapTangential; }
         set { overlapTangential = value; }
      }
      
      public Length PitchRadial
      {
         get { return pitchRadial; }
         set { pitchRadial = value; }
      }
      
      public Length PitchTangential
      {
         get { return pitchTangential; }
         set { pitchTangential = value; }
      }

      public PatternFillStyle FillStyle
      {
         get { return fillStyle; }
         set { fillStyle = value; }
      }

      /// <summary>
      /// Only centre, diameters and depth are taken here; every optional setting starts unset and
      /// must be assigned through its property before the server update to have any effect.
      /// </summary>
      public PatternCircle(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Point centerLocation, Length outerDiameter, Length innerDiameter, Length depth) : base(patterningApplicationManager, beamType, patterningApplication)
      {
         this.centerLocation = centerLocation;
         this.outerDiameter = outerDiameter;
         this.innerDiameter = innerDiameter;
         this.depth = depth;
      }

      public override object Clone()
      {
         // MemberwiseClone copies every field; the value-typed centre, overlap and pitch get their
         // own copies in the clone, while any reference-typed field is shared with the original.
         return MemberwiseClone();
      }

      public override void AddOffset(Length x, Length y)
      {
         // Adds the offset to the stored centre, so a centre at (2, 3) offset by (1, -1) becomes
         // (3, 2); the server object is unchanged until the next update.
         centerLocation.X += x;
         centerLocation.Y += y;
      }

      public override Rendario.XT.ViewServer.gen.IPatternShapeEx CreateServerPattern(Rendario.XT.ViewServer.gen.IPatternFactoryEx serverPatternFactory)
      {
         // Locks on this instance while creating, and any factory error is rethrown as a
         // SALPatterningException with the original as inner exception.
         lock (this)
         {
            try
            {
               return serverPatternFactory.CreateCircle();
            }
            catch (Exception ex)
            {
               throw new SALPatterningException("Could not create create server pattern", ex);
            }
         }
      }

      public override void UpdateServerPatternBeforeAddToServerList(Rendario.XT.ViewServer.gen.IPatternShapeEx serverPattern)
      {
         // The cast throws InvalidCastException if the server object is not a PatternCircleEx;
         // this happens outside the try block in SetServerPatternProperties, so it is not wrapped.
         SetServerPatternProperties((Rendario.XT.ViewServer.gen.PatternCircleEx)serverPattern, false);
      }

      public override void UpdateServerPatternAfterAddToServerList(Rendario.XT.ViewServer.gen.IPatternShapeEx serverPattern)
      {         
         // Same property copy as before the add, but with the flag set so that the
         // Sleeping.Sleep(0) call runs before Depth is written.
         SetServerPatternProperties((Rendario.XT.ViewServer.gen.PatternCircleEx)serverPattern, true);
      }

      public override void ValidateServerPattern(Rendario.XT.ViewServer.gen.IPatternShapeEx serverPattern, Length hfw)
      {
         // Checks the server object's values rather than the local fields, so it tests what the
         // server holds after the updates.
         Rendario.XT.ViewServer.gen.PatternCircleEx circlePattern = (Rendario.XT.ViewServer.gen.PatternCircleEx)serverPattern;
         double depth = circlePattern.Depth.Value;

         // Zero or negative depth is rejected before any bounds test is made.
         if (depth <= 0)
         {
            throw new SALPatterningException(string.Format("Pattern has an invalid depth of {0}", depth));
         }

         // The field of view is treated as a square of side hfw centred on 0; for hfw = 20 the
         // allowed range is -10 to 10 on both axes.
         double minimumVisibilityX = -hfw / 2;
         double minimumVisibilityY = -hfw / 2;
         double maximumVisibilityX = hfw / 2;
         double maximumVisibilityY = hfw / 2;
         // The radius is half of TotalDiameter, so a 10 µm circle
         // centred at 0 fits a 10 µm field exactly (edges at ±5).
         double radius = circlePattern.TotalDiameter.Value / 2;

         // Each edge of the circle's bounding box must lie inside the field; with hfw = 20, centre
         // X = 8 and TotalDiameter = 6, the right edge is 8 + 3 = 11 > 10, so it throws, while an
         // edge exactly on the border passes.
         if ((circlePattern.CenterX.Value + radius) > maximumVisibilityX || (circlePattern.CenterX.Value - radius) < minimumVisibilityX ||
               (circlePattern.CenterY.Value + radius) > maximumVisibilityY || (circlePattern.CenterY.Value - radius) < minimumVisibilityY)
         {
            throw new PatternOutsideFieldOfViewException(string.Format("Pattern is outside of Fov: {0} \n Pattern X: {1}  Y: {2}  Diameter: {3}", hfw, circlePattern.CenterX.Value, circlePattern.CenterY.Value, circlePattern.TotalDiameter.Value));
         }
      }

      public override string ToString()
      {
         // Reports the local field values, not what the server object holds.
         return string.Format("Circle(x={0} y={1} innerDia={2} outerDia={3} depth={4})", centerLocation.X, centerLocation.Y, innerDiameter, outerDiameter, depth);
      }

      private void SetServerPatternProperties(Rendario.XT.ViewServer.gen.IPatternCircleEx serverPattern, bool updateAferAddToServerList)
      {
         // The application lookup runs before the try block, so an unsupported application throws
         // its own SALPatterningException rather than the property-error wrapper.
         Rendario.XT.ViewServer.gen.PatternApplication serverPatteringApplication = null;
         if (PatterningApplication != null)
         {
            serverPatteringApplication = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
            if (serverPatteringApplication == null)
            {
               throw new SALPatterningException("Patterning application is not supported");
            }
         }

         // Set just before each write so that, if that write throws, the catch block can name the
         // property that failed.
         string failingPropertyName = null;
         try
         {
            if (serverPatteringApplication != null)
            {
               // Application and Beam are only assigned when they differ from the server's current
               // value.
               if (serverPatteringApplication != serverPattern.Application)
               {
                  failingPropertyName = "Application";
                  serverPattern.Application = serverPatteringApplication;
               }
            }

            if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
            {
               failingPropertyName = "Beam";
               serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
            }

            failingPropertyName = "CenterX";
            serverPattern.CenterX.Value = centerLocation.X;

            failingPropertyName = "CenterY";
            serverPattern.CenterY.Value = centerLocation.Y;

            // Rotation is only sent when set; otherwise the server object keeps its own value.
            if (rotation != null)
            {
               failingPropertyName = "Rotation";
               serverPattern.Rotation.Value = GetFlippedRotation();
            }

            failingPropertyName = "OuterDiameter";
            serverPattern.OuterDiameter.Value = outerDiameter;

            failingPropertyName = "InnerDiameter";
            serverPattern.InnerDiameter.Value = innerDiameter;

            // The name is set before the branch so a failure in either branch is reported as
            // ScanDirection.
            failingPropertyName = "ScanDirection";
            if (scanDirection != null)
            {
               serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerScanDirection((CircularScanDirection)scanDirection);
            }
            else
            {
               serverPattern.ScanDirection.Value = enParameterCircularScanDirection.Clockwise; // Do not assign None, to align default behaviour of server pattern fixer and TEM Platform
            }

            if (area != null)
            {
               failingPropertyName = "Area";
               serverPattern.Area.Value = area.Value;
            }

            if (overlap != null)
            {
               failingPropertyName = "OverlapX";
               serverPattern.OverlapX.Value = overlap.Value.X.GetValue(PercentType.Default);

               failingPropertyName = "OverlapY";
               serverPattern.OverlapY.Value = overlap.Value.Y.GetValue(PercentType.Default);
            }

            if (pitch != null)
            {
               failingPropertyName = "PitchX";
               serverPattern.PitchX.Value = ((Point)pitch).X;

               failingPropertyName = "PitchY";
               serverPattern.PitchY.Value = ((Point)pitch).Y;
            }

            if (relativeInteractionDiameter != null)
            {
               failingPropertyName = "RelativeInteractionDiameter";
               serverPattern.RelativeInteractionDiameter.Value = relativeInteractionDiameter.Value;
            }

            if (scanType != null)
            {
               failingPropertyName = "ScanType";
               serverPattern.ScanType.Value = ScanTypeHelper.GetScanType((CircularScanType)scanType);
            }

            if (overlapRadial != null)
            {
               failingPropertyName = "OverlapRadial";
               serverPattern.OverlapRadial.Value = overlapRadial.GetValue(PercentType.Default);
            }

            if (overlapTangential != null)
            {
               failingPropertyName = "OverlapTangential";
               serverPattern.OverlapTangential.Value = overlapTangential.GetValue(PercentType.Default);
            }

            if (pitchRadial != null)
            {
               failingPropertyName = "PitchRadial";
               serverPattern.PitchRadial.Value = pitchRadial.Value;
            }

            if (pitchTangential != null)
            {
               failingPropertyName = "PitchTangential";
               serverPattern.PitchTangential.Value = pitchTangential.Value;
            }                     

            failingPropertyName = "FillStyle";
            // Converted through PatternFillStyleHelper and written on every call.
            serverPattern.FillStyle.Value = PatternFillStyleHelper.GetFillStyle(fillStyle);

            // Now assign the rest of the parameters.
            failingPropertyName = "unspecified IPatternShapeEx parameter";
            // Writes the shared parameters through the base class after all circle-specific ones;
            // a failure inside is reported under the generic name set above.
            AssignPatternParameters(serverPattern);

            // Only the after-add pass calls Sleeping.Sleep(0), before Depth, dose, passes and
            // total time are written.
            if (updateAferAddToServerList)
            {
               Rendario.Applications.SAL.Sleeping.Sleep(0);
            }
            failingPropertyName = "Depth";
            // Depth is always written, after the base parameters and, on the after-add pass, after
            // the pause.
            serverPattern.Depth.Value = depth;

            // Dose is only sent when set and when the server object also implements
            // IPatternShapeControlEx; otherwise it is skipped without error. The value is
            // converted from SAL units first.
            if (dose != null && (serverPattern is Rendario.XT.ViewServer.gen.IPatternShapeControlEx))
            {
               failingPropertyName = "Dose";
               ((Rendario.XT.ViewServer.gen.IPatternShapeControlEx)serverPattern).Dose.Value = PatternShape.ConvertDoseFromSALUnits(dose.Value);
            }

            if (passes != null)
            {
               failingPropertyName = "PassCount";
               // Passes is cast to int before being written.
               serverPattern.PassCount.Value = (int)passes;
            }

            if (totalTime != null)
            {
               failingPropertyName = "TotalTime";
               serverPattern.TotalTime.Value = totalTime.Value;
            }
         }
         catch (Exception ex)
         {
            // Every failure inside the try is rethrown with the property name and original
            // message, keeping the original exception as inner exception.
            throw new SALPatterningException("Could not set pattern property, '" + failingPropertyName + "', due to error: " + ex.Message, ex);
         }
      }

      /// <summary>
      /// Explicit IPattern implementation that forwards to the inherited GISNeedlePosition.
      /// </summary>
      string IPattern.GISNeedlePosition { get { return GISNeedlePosition; } set { GISNeedlePosition = value; } }
   }
}
