/*
 * Describes a straight-line pattern by its two endpoints and depth, plus optional overlap, pitch,
 * length and relative interaction diameter, and turns it into a platform line pattern.
 * PatterningServerList first asks it to create an empty server line. It then pushes its values
 * into that server object twice, before and after the object joins the platform list, and may
 * finally validate the values read back against the beam's field width. Both pushes share one
 * property-writing routine with a fixed order: application, beam, positions, the remaining
 * parameters, and only then depth, dose, passes and total time.
 */
using System;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;

using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

using IPatternLine = Rendario.Applications.SAL.Patterning.IPatternLine;

namespace Rendario.Applications.SAL.Patterning
{
    class PatternLine : PatternShape, IPatternLine, IEndpointDetectionPattern
    {
        private Point<Length> startPosition;
        private Point<Length> endPosition;
        private Length depth;
        /// <summary>
        /// These optional values are written to the server pattern only when they are non-null.
        /// </summary>
        protected Length lenght;
        protected Percent overlap;
        protected Length pitch;
        protected Percent relativeInteractionDiameter;

        public Percent Overlap
        {
            get
            {
                return overlap;
            }
            set
            {
                overlap = value;
            }
        }

        public Length Pitch
        {
            get
            {
                return pitch;
            }
            set
            {
                pitch = value;
            }
        }

        public Length Lenght
        {
            get
            {
                return lenght;
            }
            set
            {
                lenght = value;
            }
        }

        public Percent RelativeInteractionDiameter
        {
            get
            {
                return relativeInteractionDiameter;
            }
            set
            {
                relativeInteractionDiameter = value;
            }
        }

        public Point<Length> StartPosition
        {
            get
            {
                return startPosition;
            }
            set
            {
                startPosition = value;
            }
        }

        public Point<Length> EndPosition
        {
            get
            {
                return endPosition;
            }
            set
            {
                endPosition = value;
            }
        }

        public Length Depth
        {
            get
            {
                return depth;
            }
            set
            {
                depth = value;
            }
        }

        /// <summary>
        /// Only the endpoints and depth are set here. The optional line values start null, so they
        /// leave the server object's values untouched unless they are set through their properties.
        /// </summary>
        public PatternLine(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Point<Length> startPosition, Point<Length> endPosition, Length depth)
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            this.startPosition = startPosition;
            this.endPosition = endPosition;
            this.depth = depth;
        }

        public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
        {
            // Locks on the instance and turns any platform failure into a SALPatterningException
            // with the original as inner exception. The returned line is empty; values are written
            // later by the Update methods.
            lock (this)
            {
                try
                {
                    return serverPatternFactory.CreateLine();;
                }
                catch (Exception ex)
                {
                    throw new SALPatterningException("Could not create create server pattern", ex);
                }
            }
        }

        public override object Clone()
        {
            // Shallow copy: the clone shares any reference-type field values with the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Shifts both endpoints by the same amount, so length and direction are kept; e.g. start
        /// (0,0) and end (10,0) with offset (5,2) become (5,2) and (15,2).
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
            startPosition.X += x;
            startPosition.Y += y;
            endPosition.X += x;
            endPosition.Y += y;

        }

        public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
        {
            // The cast expects the object made by CreateServerPattern; any other shape type throws
            // InvalidCastException. The false flag skips the pause before depth is written.
            SetServerPatternProperties((PatternLineEx)serverPattern, false);           
        }

        public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
        {
            // Runs after the server list has accepted the object, and passes true so the platform
            // gets a yield before depth is written.
            SetServerPatternProperties((PatternLineEx)serverPattern, true);
        }

        public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
        {
            PatternLineEx serverPatternLine = (PatternLineEx)serverPattern;
            // Values are read back from the server object rather than from this instance, so any
            // adjustment the platform made, such as an application offset, is what gets checked.
            Double depth = serverPatternLine.Depth.Value;
            if (depth <= 0)
            {
                throw new SALPatterningException(String.Format("Pattern has an invalid depth of {0}", depth));
            }

            // Each endpoint coordinate must lie within plus or minus half the horizontal field
            // width. With hfw 100 µm, a start X of 60 µm exceeds 50 µm and throws
            // PatternOutsideFieldOfViewException, while exactly 50 µm passes.
            if ((serverPatternLine.StartX.Value > hfw / 2) || (serverPatternLine.StartX.Value < -hfw / 2) ||
               (serverPatternLine.StartY.Value > hfw / 2) || (serverPatternLine.StartY.Value < -hfw / 2) ||
               (serverPatternLine.EndX.Value > hfw / 2) || (serverPatternLine.EndX.Value < -hfw / 2) ||
               (serverPatternLine.EndY.Value > hfw / 2) || (serverPatternLine.EndY.Value < -hfw / 2))
            {
                throw new PatternOutsideFieldOfViewException(String.Format("Pattern is outside of Fov: {0} \n Pattern StartX: {1}  StartY: {2}  EndX: {3}  EndY: {4}", hfw, serverPatternLine.StartX.Value, serverPatternLine.StartY.Value, serverPatternLine.EndX.Value, serverPatternLine.EndY.Value));
            }
        }

        public override String ToString()
        {
            return String.Format("Line(x0={0} y0={1} x1={2} y1={3} d={4})", startPosition.X, startPosition.Y, endPosition.X, endPosition.Y, depth);
        }

        /// <summary>
        /// Writes this line's values into the server object in a fixed order. propertyToSet is
        /// updated just before each write, so the wrapping exception names the property that
        /// failed.
        /// </summary>
        private void SetServerPatternProperties(IPatternLineEx serverPattern, Boolean updateAferAddToServerList)
        {
            PatternApplication patternApplicationObject = null;

            // find the patterning application object
            if (PatterningApplication != null)  // if not set then empty string is used (and this means use default application) 
            {
                // A non-null application that the manager cannot resolve is rejected before any
                // property is written.
                patternApplicationObject = PatterningApplicationManager.GetPatterningApplicationObject(this.PatterningApplication);
                if (patternApplicationObject == null)
                {
                    throw new SALPatterningException("Patterning application is not supported");
                }
            }
            
            // set the pattern properties

            String propertyToSet = null;
            try
            {
                // Compares by reference and skips the write when the server already holds the same
                // application object.
                if ((patternApplicationObject != null) && (patternApplicationObject != serverPattern.Application))   // a new value is provided 
                {
                    //nonstandard implementation needed by XT
                    propertyToSet = "Application";
                    serverPattern.Application = patternApplicationObject;
                    // details: 
                    // In XT platform code, if application is set after positions then the positions are recalculated.
                    // Patterning application may introduce an offset to the positions and so needs to be done before positions are set.
                    // The actual position values might still change though (based on GIS/Needle calibration etc.)
                }
                // Compared first, so the setter runs only on a real change of beam type.
                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(this.BeamType))
                {
                    propertyToSet = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(this.BeamType);
                    // details:  
                    // In XT platform code, setter checks whether the beam is available and  throws an exception if not.
                    // Also, it handles hardware update, mode changes etc so we shouldn't save and restore for this property.
                    // On the other hand, touching px,py will recalculate positions so needs to be done after beam type is set.
                    // px,py has to be set before depth etc (which are not understood by application itself) are set 
                }

                // set properties in assumed order in physical coordinates (it was not valid to set them in pixels + the implementation was odd)
                propertyToSet = "StartX";
                serverPattern.StartX.Value = startPosition.X;
                propertyToSet = "StartY";
                serverPattern.StartY.Value = startPosition.Y;
                propertyToSet = "EndX";
                serverPattern.EndX.Value = endPosition.X;
                propertyToSet = "EndY";
                serverPattern.EndY.Value = endPosition.Y;

                if (this.rotation != null)
                {
                    propertyToSet = "Rotation";
                    // Set only when a rotation was given; the value written is the flipped form
                    // from GetFlippedRotation, not the raw field.
                    serverPattern.Rotation.Value = this.GetFlippedRotation();
                }

                propertyToSet = "unspecified IPatternShapeEx parameter";
                AssignPatternParameters(serverPattern); // must be somewhere between px and depth

                if (this.relativeInteractionDiameter != null)
                {
                    propertyToSet = "RelativeInteractionDiameter";
                    serverPattern.RelativeInteractionDiameter.Value = this.relativeInteractionDiameter.Value;
                }
                if (this.overlap != null)
                {
                    propertyToSet = "Overlap";
                    // Overlap is written in its PercentType.Ratio form, whereas
                    // RelativeInteractionDiameter above writes its raw Value.
                    serverPattern.Overlap.Value = this.overlap.GetValue(PercentType.Ratio);
                }
                if (this.pitch != null)
                {
                    propertyToSet = "Pitch";
                    // Pitch is written as the Length itself rather than its Value.
                    serverPattern.Pitch.Value = this.pitch;
                }
                if (this.lenght != null)
                {
                    propertyToSet = "Length";
                    serverPattern.Length.Value = this.lenght.Value;
                }

                // Only the after-add pass yields; the before-add pass writes depth straight away.
                if (updateAferAddToServerList)
                {
                    // let the platform process the added pattern before the depth is set
                    Sleeping.Sleep(0);
                }            

                propertyToSet = "Depth";
                serverPattern.Depth.Value = depth;


                // Dose is written only if the server object also implements
                // IPatternShapeControlEx; otherwise a set dose is not applied. It is converted
                // from SAL units first.
                if ((this.dose != null) && (serverPattern is IPatternShapeControlEx))
                {
                    propertyToSet = "Dose";
                    ((IPatternShapeControlEx)serverPattern).Dose.Value = ConvertDoseFromSALUnits(this.dose.Value); 
                }
                if (this.passes.HasValue)
                {
                    propertyToSet = "PassCount";
                    serverPattern.PassCount.Value = this.passes.Value;
                }
                if (this.totalTime != null)
                {
                    propertyToSet = "TotalTime";
                    serverPattern.TotalTime.Value = this.totalTime.Value;
                }
            }
            catch (Exception ex)
            {
                // Any failure during the writes is rethrown with the last attempted property name
                // and the inner message. The unsupported-application error above is thrown outside
                // this try and is not wrapped.
                throw new SALPatterningException("Could not set pattern property, '" + propertyToSet + "', due to error: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Explicit IPattern implementation that forwards to the inherited GISNeedlePosition
        /// member.
        /// </summary>
        string IPattern.GISNeedlePosition
        {
            get
            {
                return GISNeedlePosition;
            }
            set
            {
                GISNeedlePosition = value;
            }
        }
    }
}
