/*
 * Describes a cleaning cross-section, a rectangular pattern built on PatternCrossSection, and
 * copies it onto the matching server object. CreateServerPattern gets an empty cleaning
 * cross-section from the factory. The before-add update runs the base cross-section update first
 * and then this class's own property copy. The after-add update runs only the own copy, with a
 * pause before Depth, and ValidateServerPattern then checks depth and that the unrotated rectangle
 * fits a square field of view of side hfw.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Patterning
{
   internal class PatternCleaningCrossSection : PatternCrossSection,
      IPatternCleaningCrossSection,
      IEndpointDetectionPattern
   {
      public double? LastLineMultiplier { get; set; }

      /// <summary>
      /// All geometry, including rotation, is passed straight to PatternCrossSection.
      /// </summary>
      public PatternCleaningCrossSection(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation)
         : base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
      {
      }

      public override Rendario.XT.ViewServer.gen.IPatternShapeEx CreateServerPattern(Rendario.XT.ViewServer.gen.IPatternFactoryEx serverPatternFactory)
      {
         // Locks on this instance while creating, and any factory error is rethrown as a
         // SALPatterningException with the original as inner exception.
         lock (this)
         {
            try
            {
               return serverPatternFactory.CreateCleaningCrossSection();
            }
            catch (Exception ex)
            {
               throw new SALPatterningException("Could not create create server pattern", ex);
            }
         }
      }

      public override void UpdateServerPatternBeforeAddToServerList(Rendario.XT.ViewServer.gen.IPatternShapeEx serverPattern)
      {
         // The base update runs first, then this class's copy, so values written here overwrite
         // any the base set for the same properties.
         base.UpdateServerPatternBeforeAddToServerList(serverPattern);
         SetServerPatternProperties((Rendario.XT.ViewServer.gen.PatternCleaningCrossSectionEx)serverPattern, false);
      }

      public override void UpdateServerPatternAfterAddToServerList(Rendario.XT.ViewServer.gen.IPatternShapeEx serverPattern)
      {
         // Unlike the before-add path, the base update is not called here; only this class's copy
         // runs, with the pause flag set.
         SetServerPatternProperties((Rendario.XT.ViewServer.gen.PatternCleaningCrossSectionEx)serverPattern, true);
      }

      public override void ValidateServerPattern(Rendario.XT.ViewServer.gen.IPatternShapeEx serverPattern, Length hfw)
      {
         // Reads back from the server object, so the server's Width, Length and centre are what
         // get checked.
         Rendario.XT.ViewServer.gen.PatternCleaningCrossSectionEx cleaningCrossSection = (Rendario.XT.ViewServer.gen.PatternCleaningCrossSectionEx)serverPattern;
         double depth = cleaningCrossSection.Depth.Value;

         if (depth <= 0)
         {
            throw new SALPatterningException(string.Format("Pattern has an invalid depth of {0}", depth));
         }

         double minimumVisibility = -hfw / 2;
         double maximumVisibility = hfw / 2;
         // Half-extents: Width runs along X and Length along Y, and rotation is not applied.
         double width = cleaningCrossSection.Width.Value / 2;
         double height = cleaningCrossSection.Length.Value / 2;

         // With hfw = 10, a 4 by 6 rectangle centred at (3, 0) spans X 1 to 5 and Y -3 to 3 and
         // passes because 5 is not greater than 5; a centre X of 3.5 would throw.
         if ((cleaningCrossSection.CenterX.Value + width) > maximumVisibility || (cleaningCrossSection.CenterX.Value - width) < minimumVisibility ||
               (cleaningCrossSection.CenterY.Value + height) > maximumVisibility || (cleaningCrossSection.CenterY.Value - height) < minimumVisibility)
         {
            throw new PatternOutsideFieldOfViewException(string.Format("Pattern is outside of Fov: {0} \n Pattern X: {1}  Y: {2}  Width: {3}  Height: {4}", hfw, cleaningCrossSection.CenterX.Value, cleaningCrossSection.CenterY.Value, cleaningCrossSection.Width.Value, cleaningCrossSection.Length.Value));
         }
      }

      public override string ToString()
      {
         // Prints size.Height as h, which is the value sent to the server as Length.
         return string.Format("CleaningCrossSection(x={0} y={1} w={2} h={3} d={4})", centerLocation.X, centerLocation.Y, size.Width, size.Height, depth);
      }

      private void SetServerPatternProperties(Rendario.XT.ViewServer.gen.PatternCleaningCrossSectionEx serverPattern, bool updateAferAddToServerList)
      {
         // The lookup runs before the try block, so an unsupported application is reported
         // directly rather than as a property error.
         Rendario.XT.ViewServer.gen.PatternApplication serverPatteringApplication = null;
         if (PatterningApplication != null)
         {
            serverPatteringApplication = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
            if (serverPatteringApplication == null)
            {
               throw new SALPatterningException("Patterning application is not supported");
            }
         }

         string failingPropertyName = null;
         try
         {
            if (serverPatteringApplication != null)
            {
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

            failingPropertyName = "Width";
            // Size maps Width to the server's Width and Height to the server's Length.
            serverPattern.Width.Value = size.Width;

            failingPropertyName = "Length";
            serverPattern.Length.Value = size.Height;

            failingPropertyName = "CenterX";
            serverPattern.CenterX.Value = centerLocation.X;

            failingPropertyName = "CenterY";
            serverPattern.CenterY.Value = centerLocation.Y;

            failingPropertyName = "Rotation";
            // Unlike the circle, rotation is always written here, converted through
            // GetFlippedRotation.
            serverPattern.Rotation.Value = GetFlippedRotation();

            // Now assign the rest of the parameters that are specified by the IPatternShapeEx interface.
            failingPropertyName = "unspecified IPatternShapeEx parameter";
            // Unlike PatternCircle, the shared base parameters are written before the optional
            // area, overlap, pitch and scan settings rather than after them.
            AssignPatternParameters(serverPattern);

            // Assign the rest of the parameters that are specific to the server pattern without involving an interface.
            AssignPatternParametersServerSpecific(serverPattern);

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
               serverPattern.PitchX.Value = pitch.Value.X;

               failingPropertyName = "PitchY";
               serverPattern.PitchY.Value = pitch.Value.Y;
            }

            if (scanType != null)
            {
               failingPropertyName = "ScanType";
               // scanType and scanDirection are cast to the rectangular enums and converted with
               // the rectangular helper methods.
               serverPattern.ScanType.Value = ScanTypeHelper.GetRectangularScanType((RectangularScanType)scanType);
            }

            if (scanDirection != null)
            {
               failingPropertyName = "ScanDirection";
               serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerRectangularScanDirection((RectangularScanDirection)scanDirection);
            }

            // Only the after-add pass calls Sleeping.Sleep(0), before Depth and the settings that
            // follow it.
            if (updateAferAddToServerList)
            {
               Rendario.Applications.SAL.Sleeping.Sleep(0);
            }
            failingPropertyName = "Depth";
            serverPattern.Depth.Value = depth;

            // Dose is only sent when set and when the server object implements
            // IPatternShapeControlEx, after conversion from SAL units.
            if (dose != null && (serverPattern is Rendario.XT.ViewServer.gen.IPatternShapeControlEx))
            {
               failingPropertyName = "Dose";
               ((Rendario.XT.ViewServer.gen.IPatternShapeControlEx)serverPattern).Dose.Value = PatternShape.ConvertDoseFromSALUnits(dose.Value);
            }

            if (passes != null)
            {
               failingPropertyName = "PassCount";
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
            // Any failure inside the try is rethrown with the last property name set and the
            // original message, keeping the original as inner exception.
            throw new SALPatterningException("Could not set pattern property, '" + failingPropertyName + "', due to error: " + ex.Message, ex);
         }
      }

      private void AssignPatternParametersServerSpecific(Rendario.XT.ViewServer.gen.IPatternShapeEx serverPattern)
      {
      }

      /// <summary>
      /// Explicit IPattern implementation that forwards to the inherited GISNeedlePosition.
      /// </summary>
      string IPattern.GISNeedlePosition { get { return GISNeedlePosition; } set { GISNeedlePosition = value; } }
   }
}
