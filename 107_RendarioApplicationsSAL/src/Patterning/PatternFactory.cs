/*
 * Builds the pattern objects for each shape by handing the shared PatterningApplicationManager,
 * the beam type and the patterning application to that pattern's constructor. Overloads without a
 * rotation forward to the overload that takes one, passing a zero angle. Shapes with a size are
 * placed either by top-left corner or by center point, set through an object initializer after
 * construction. Each shape method wraps a construction failure in a SALPatterningException with a
 * shape-specific message, logs it through SalLogger and rethrows it. CreateStream and
 * IsPatternTypeSupported do neither.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Fields are readonly and no pattern is cached, so one factory instance can create any number
    /// of independent patterns.
    /// </summary>
    internal class PatternFactory : IPatternFactory
    {
        /// <summary>
        /// Passed into every pattern this factory builds, so all of them share this one manager
        /// instance.
        /// </summary>
        private readonly PatterningApplicationManager patterningApplicationManager;
        /// <summary>
        /// Held for the factory's lifetime as received at construction.
        /// </summary>
        private readonly ISessionInformation sessionInformation;


        /// <summary>
        /// Both references are stored without a null check, so a null manager reaches every pattern
        /// created afterwards.
        /// </summary>
        public PatternFactory(PatterningApplicationManager patterningApplicationManager, ISessionInformation sessionInformation)
		{
            //Variable allocation
            this.patterningApplicationManager = patterningApplicationManager;
            this.sessionInformation = sessionInformation;            
		}

        #region IPatternFactory Members

        /// <summary>
        /// The circle gets its center, outer and inner diameters and depth through the constructor
        /// rather than an initializer, and unlike most shapes it has no rotation parameter.
        /// </summary>
        public IPatternCircle CreateCircle(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Length outerDiameter, Length innerDiameter, Length depth)
        {
			// The catch takes any exception type, so callers only have to handle
			// SALPatterningException; the original stays available as the inner exception.
			try
			{
				return new PatternCircle
					(
					   patterningApplicationManager,
					   beamType,
					   patterningApplication,
					   centerLocation,
					   outerDiameter, innerDiameter,
					   depth
					);
			}
			catch (Exception ex)
			{
				// Logging happens before the throw, so the failure is recorded even if a caller
				// later swallows the exception; the rethrown object starts a new stack trace, and
				// the original trace survives only in the inner exception.
				SALPatterningException salPatterningException = new SALPatterningException("Cannot create circle pattern", ex);
				SalLogger.LogException(salPatterningException);
				throw salPatterningException;
			}
        }

        /// <summary>
        /// Delegates with new Angle(0.0), which is zero whatever the default unit, so the result
        /// matches calling the rotation overload with no rotation.
        /// </summary>
        public IPatternRectangle CreateRectangleByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth)
        {
            return CreateRectangleByCenterPoint(beamType, patterningApplication, centerLocation, size, depth, new Angle(0.0));
        }

        /// <summary>
        /// Rotation goes to the constructor, but the center is assigned afterwards in the
        /// initializer.
        /// </summary>
        public IPatternRectangle CreateRectangleByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth, Angle rotation)
        {
            try
            {
                // The initializer runs after the constructor and inside the try, so an exception
                // thrown by the CenterLocation setter is wrapped and logged the same way as a
                // constructor failure.
                return new PatternRectangle
                    (
                        patterningApplicationManager,
                        beamType,
                        patterningApplication,
                        size,
                        depth,
                        rotation
                    )
                    {
                        CenterLocation = centerLocation
                    };
            }
            catch (Exception ex)
            {
                SALPatterningException salPatterningException = new SALPatterningException("Cannot create rectangle pattern", ex);
                SalLogger.LogException(salPatterningException);
                throw salPatterningException;
            }
        }
        
        /// <summary>
        /// Zero-rotation form of the top-left overload below.
        /// </summary>
        public IPatternRectangle CreateRectangle(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth)
        {
            return CreateRectangle(beamType, patterningApplication, topLeft, size, depth, new Angle(0.0));
        }

        /// <summary>
        /// Same construction as the center-point variant, except TopLeftLocation is set instead.
        /// The two placements differ only in which property the initializer assigns.
        /// </summary>
        public IPatternRectangle CreateRectangle(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth, Angle rotation)
        {
            try
            {
                return new PatternRectangle
                    (
                        patterningApplicationManager,
                        beamType,
                        patterningApplication,
                        size,
                        depth,
                        rotation
                    )
                    {
                        TopLeftLocation = topLeft
                    };
            }
            catch (Exception ex)
            {
                SALPatterningException salPatterningException = new SALPatterningException("Cannot create rectangle pattern", ex);
                SalLogger.LogException(salPatterningException);
                throw salPatterningException;
            }
        }

        /// <summary>
        /// Forwards to the rotation overload with a zero angle, keeping top-left placement.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSection(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth)
        {
            return CreateRegularCrossSection(beamType, patterningApplication, topLeft, size, depth, new Angle(0.0));
        }

        /// <summary>
        /// Builds a regular cross section with the same argument order as the rectangle, placed by
        /// its top-left corner.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSection(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth, Angle rotation)
        {
            try
            {
                return new PatternRegularCrossSection
                    (
                        patterningApplicationManager,
                        beamType,
                        patterningApplication,
                        size,
                        depth,
                        rotation
                    )
                    {
                        TopLeftLocation = topLeft
                    };
            }
            catch (Exception ex)
            {
                SALPatterningException salPatterningException = new SALPatterningException("Cannot create regular cross section pattern", ex);
                SalLogger.LogException(salPatterningException);
                throw salPatterningException;
            }
        }

        /// <summary>
        /// Center-point placement of a regular cross section. Here the rotation overload comes
        /// before the zero-rotation one that forwards to it.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSectionByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth, Angle rotation)
        {
            try
            {
                return new PatternRegularCrossSection
                    (
                        patterningApplicationManager,
                        beamType,
                        patterningApplication,
                        size,
                        depth,
                        rotation
                    )
                    {
                        CenterLocation = centerLocation
                    };
            }
            catch (Exception ex)
            {
                SALPatterningException salPatterningException = new SALPatterningException("Cannot create regular cross section pattern", ex);
                SalLogger.LogException(salPatterningException);
                throw salPatterningException;
            }
        }

        /// <summary>
        /// Forwards with a zero angle to the center-point overload above.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSectionByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth)
        {
            return CreateRegularCrossSectionByCenterPoint(beamType, patterningApplication, centerLocation, size, depth, new Angle(0.0));
        }

        /// <summary>
        /// Forwards with a zero angle to the top-left cleaning cross section overload.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSection(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth)
        {
            return CreateCleaningCrossSection(beamType, patterningApplication, topLeft, size, depth, new Angle(0.0));
        }

        /// <summary>
        /// Cleaning cross sections take the same size, depth and rotation as the other cross
        /// sections. The top-left corner is assigned after construction.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSection(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth, Angle rotation)
        {
            try
            {
                return new PatternCleaningCrossSection
                    (
                        patterningApplicationManager,
                        beamType,
                        patterningApplication,
                        size,
                        depth,
                        rotation
                    )
                    {
                        TopLeftLocation = topLeft
                    };
            }
            catch (Exception ex)
            {
                SALPatterningException salPatterningException = new SALPatterningException("Cannot create cleaning cross section pattern", ex);
                SalLogger.LogException(salPatterningException);
                throw salPatterningException;
            }
        }

        /// <summary>
        /// Center-point form. A failure produces the same message as the top-left form, so the log
        /// does not show which placement was used.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSectionByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth, Angle rotation)
        {
            try
            {
                return new PatternCleaningCrossSection
                    (
                        patterningApplicationManager,
                        beamType,
                        patterningApplication,
                        size,
                        depth,
                        rotation
                    )
                    {
                        CenterLocation = centerLocation
                    };
            }
            catch (Exception ex)
            {
                SALPatterningException salPatterningException = new SALPatterningException("Cannot create cleaning cross section pattern", ex);
                SalLogger.LogException(salPatterningException);
                throw salPatterningException;
            }
        }

        /// <summary>
        /// Forwards with a zero angle to the center-point overload above.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSectionByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth)
        {
            return CreateCleaningCrossSectionByCenterPoint(beamType, patterningApplication, centerLocation, size, depth, new Angle(0.0));
        }

        /// <summary>
        /// A line is fixed by its start and end points plus depth. There is no rotation or
        /// placement variant, because the two endpoints already determine position and direction.
        /// </summary>
        public IPatternLine CreateLine(BeamType beamType, IPatterningApplication patterningApplication, Point<Length> startPosition, Point<Length> endPosition, Length depth)
        {
			try
			{
				return new PatternLine
					(
					patterningApplicationManager,
					beamType,
					patterningApplication,
					startPosition,
					endPosition,
					depth
					);
			}
			catch (Exception ex)
			{
				SALPatterningException salPatterningException = new SALPatterningException("Cannot create line pattern", ex);
				SalLogger.LogException(salPatterningException);
				throw salPatterningException;
			}
        }

        /// <summary>
        /// Forwards with a zero angle, so the polygon's points are used as given.
        /// </summary>
        public IPatternPolygon CreatePolygon(BeamType beamType, IPatterningApplication patterningApplication, IList<Point<Length>> points, Length depth)
        {
            return CreatePolygon(beamType, patterningApplication, points, depth, new Angle(0.0));
        }

        /// <summary>
        /// The point list is passed straight into PatternPolygon's constructor. Any check on vertex
        /// count or order would happen there and surface here as a wrapped exception.
        /// </summary>
        public IPatternPolygon CreatePolygon(BeamType beamType, IPatterningApplication patterningApplication, IList<Point<Length>> points, Length depth, Angle rotation)
        {
			try
			{
				return new PatternPolygon
					(
					   patterningApplicationManager,
					   beamType,
					   patterningApplication,
					   points,
					   depth,
					   rotation
					);
			}
			catch (Exception ex)
			{
				SALPatterningException salPatterningException = new SALPatterningException("Cannot create polygon pattern", ex);
				SalLogger.LogException(salPatterningException);
				throw salPatterningException;
			}
        }

        /// <summary>
        /// A stream file is positioned by one point given to the constructor. There is neither a
        /// zero-rotation overload nor a center/top-left choice, so callers always supply a
        /// rotation.
        /// </summary>
        public IPatternStreamFile CreateStreamFile(BeamType beamType, IPatterningApplication patterningApplication, string filename, Point<Length> position, Angle rotation)
        {
            try
            {
                return new PatternStreamFile
                    (
                        patterningApplicationManager,
                        beamType,
                        patterningApplication,
                        filename,
                        position,
                        rotation
                    );
            }
            catch (Exception ex)
            {
                SALPatterningException salPatterningException = new SALPatterningException("Cannot create stream file pattern", ex);
                SalLogger.LogException(salPatterningException);
                throw salPatterningException;
            }
        }
        
        /// <summary>
        /// A bitmap is built from a file name and a size, and its top-left corner is assigned after
        /// construction like the rectangle variants.
        /// </summary>
        public IPatternBitmap CreateBitmap(BeamType beamType, IPatterningApplication patterningApplication, string filename, Point<Length> topLeft, Size<Length> size, Angle rotation)
        {
			try
			{
				return new PatternBitmap
					(
						patterningApplicationManager,
						beamType,
						patterningApplication,
						filename,
						size,
						rotation
					)
					{
						TopLeftLocation=topLeft
					};
			}
			catch (Exception ex)
			{
				SALPatterningException salPatterningException = new SALPatterningException("Cannot create bitmap pattern", ex);
				SalLogger.LogException(salPatterningException);
				throw salPatterningException;
			}
        }

        /// <summary>
        /// Forwards with a zero angle to the top-left bitmap overload.
        /// </summary>
        public IPatternBitmap CreateBitmap(BeamType beamType, IPatterningApplication patterningApplication, string filename, Point<Length> topLeft, Size<Length> size)
        {
            return CreateBitmap(beamType, patterningApplication, filename, topLeft, size, new Angle(0.0));
        }

        /// <summary>
        /// Center-point placement of a bitmap. A failure gives the same message as the top-left
        /// form.
        /// </summary>
        public IPatternBitmap CreateBitmapByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication, string filename, Point<Length> centerLocation, Size<Length> size, Angle rotation)
        {
            try
            {
                return new PatternBitmap
                    (
                        patterningApplicationManager,
                        beamType,
                        patterningApplication,
                        filename,
                        size,
                        rotation
                    )
                    {
                        CenterLocation=centerLocation
                    };
            }
            catch (Exception ex)
            {
                SALPatterningException salPatterningException = new SALPatterningException("Cannot create bitmap pattern", ex);
                SalLogger.LogException(salPatterningException);
                throw salPatterningException;
            }
        }

        /// <summary>
        /// Forwards with a zero angle to the center-point bitmap overload.
        /// </summary>
        public IPatternBitmap CreateBitmapByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication, string filename, Point<Length> centerLocation, Size<Length> size)
        {
            return CreateBitmapByCenterPoint(beamType, patterningApplication, filename, centerLocation, size, new Angle(0.0));
        }

        /// <summary>
        /// Needs only the manager. It has no try/catch, so an exception from PatternStream's
        /// constructor reaches the caller unwrapped and unlogged.
        /// </summary>
        public IPatternStream CreateStream()
        {
			return new PatternStream(patterningApplicationManager);
        }

        /// <summary>
        /// The argument is never read, so every SupportedPatternType value is reported as
        /// supported.
        /// </summary>
        public bool IsPatternTypeSupported(SupportedPatternType patternType)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Takes a rotation in radians and returns 360 degrees minus that rotation, also in
        /// radians. For example, π/2 (90°) gives 270°, about 4.712 rad. An input of 0 gives 360°,
        /// or 2π ≈ 6.283, not 0, so inputs in [0, 2π) map into (0, 2π].
        /// </summary>
        private double FlipRotation(double rotation)
        {
            //Patterns appear rotated by 360.0 degrees minus the rotation setting specified.
            Angle angle = new Angle(360.0,AngleUnit.Degree)-(new Angle(rotation, AngleUnit.Radian));
            // Converting back to radians keeps the result in the same unit as the input.
            return angle.GetValue(AngleUnit.Radian);
        }
    }
}
