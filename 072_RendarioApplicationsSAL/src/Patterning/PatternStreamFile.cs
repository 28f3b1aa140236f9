/*
 * Places a pattern defined by a stream file at a center location and rotation. CreateServerPattern
 * asks the factory for a stream-file shape. Both update hooks push the application, beam, file
 * name, center, rotation and shared parameters through SetServerPatternProperties, and only the
 * after-add hook also pauses. ValidateServerPattern requires a positive depth on the server shape
 * and an existing file on disk.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Implementation of the IPatternStreamFile of the SAL Microscope Common dll.
    /// </summary>
 
    class PatternStreamFile : Pattern, IPatternStreamFile
    {
        #region Member data

        private string filename;
        private Point<Length> position;
        /// <summary>
        /// Stored and returned by TotalTime only; nothing shown here sends it to the server.
        /// </summary>
        protected Time totalTime;

        #endregion

        #region Construction/Destruction

        public PatternStreamFile(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, string filename, Point<Length> position, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            this.filename = filename;
            this.position = position;
            // Rotation goes into the inherited field, which SetServerPatternProperties later reads
            // through GetFlippedRotation.
            this.rotation = rotation;
        }
        #endregion

        /// <summary>
        /// Filename to use for this pattern
        /// </summary>
        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        public Point<Length> CenterLocation
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// Shallow copy: the filename, position and time fields are copied as they stand.
        /// </summary>
        public override object Clone()
        {
            return MemberwiseClone();
        }

        public Time TotalTime
        {
            get
            {
                return totalTime;
            }
            set
            {
                totalTime = value;
            }
        }

        /// <summary>
        /// Shifts only the local center; the server shape sees the new value at the next
        /// SetServerPatternProperties call.
        /// </summary>
        public override void AddOffset( Length x, Length y )
        {
            // Update the position property with the offset.
            position.X += x;
            position.Y += y;
        }

        /// <summary>
        /// Any factory failure is rethrown as SALPatterningException with the original exception
        /// kept as the inner one.
        /// </summary>
        public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
        {
            lock (this)
            {
                try
                {
                    return serverPatternFactory.CreateStreamFile();
                }
                catch (Exception e)
                {
                    throw new SALPatterningException("Could not create create server pattern", e);
                }
            }
        }

        public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
        {
            SetServerPatternProperties((PatternStreamFileEx)serverPattern, false);
        }

        public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
        {
                SetServerPatternProperties((PatternStreamFileEx)serverPattern, true);
        }

        /// <summary>
        /// Depth is read from the server shape, not from this object. The file name is written to
        /// the server before the existence check, so the server holds the name even when the check
        /// throws.
        /// </summary>
        public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
        {
            // Sanity check the pattern parameters
            var pattern = (PatternStreamFileEx)serverPattern;

            // Z depth cannot be zero or negative
            double depth = pattern.Depth.Value;
            if( depth <= 0 )
            {
                throw new SALPatterningException( String.Format("Pattern has an invalid depth of {0}", depth ) );
            }

            // Check that the stream file exists
            pattern.FileName.Value = filename;
            if (!File.Exists(filename))
            {
                throw new SALPatterningException( String.Format("File '{0}' does not exist.", filename ) );
            }
        }

        public override string ToString()
        {
            return string.Format("Rectangle(x={0} y={1} filename={2} position={3} rotation={4})",
                position.X, position.Y, filename, position, rotation);
        }

        /// <summary>
        /// Null PatterningApplication means no application is pushed. A non-null one must resolve
        /// to a server object, or the call throws before any property is written.
        /// </summary>
        private void SetServerPatternProperties(PatternStreamFileEx serverPattern, bool updateAferAddToServerList)
        {
            PatternApplication serverPatterningApplication = null;
            if (this.PatterningApplication != null)
            {
                serverPatterningApplication = this.PatterningApplicationManager.GetPatterningApplicationObject(this.PatterningApplication);
                if (serverPatterningApplication == null)
                {
                    throw new SALPatterningException("Patterning application is not supported");
                }
            }

            // Updated before each write, so the catch blocks can name the property that failed.
            string failingParameter = null;
            try
            {
                // Application and beam are written only when they differ from the server's current
                // values; the file name, center and rotation are written every time.
                if (serverPatterningApplication != null && serverPatterningApplication != serverPattern.Application )
                {
                    failingParameter = "Application";
                    serverPattern.Application = serverPatterningApplication;
                }

                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(this.BeamType))
                {
                    failingParameter = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(this.BeamType);
                }

                failingParameter = "StreamPatternFile";
                serverPattern.FileName.Value = this.filename;

                failingParameter = "CenterX";
                serverPattern.CenterX.Value = this.position.X.Value;

                failingParameter = "CenterY";
                serverPattern.CenterY.Value = this.position.Y.Value;

                failingParameter = "Rotation";
                serverPattern.Rotation.Value = GetFlippedRotation();

                failingParameter = "unspecified IPatternShapeEx parameter";
                AssignPatternParameters( serverPattern );

                if( updateAferAddToServerList )
                {
                    Sleeping.Sleep(0, 252, "SetServerPatternProperties", "d:\\snaps\\workspace\\s_Build-SalImplementation_master\\Sources\\Patterning\\PatternStreamFile - NeedlePositionNotSupported.cs");
                }
            }
            catch( COMException exception )
            {
                // Could not update a pattern shape after it was sent to the server
                SALPatterningException wrappedException = TranslateServerExceptionToErrorMessages(exception, failingParameter);
                // COM failures are translated into a message, logged, then rethrown. Other
                // exceptions are wrapped with the failing parameter name and are not logged here.
                SalLogger.LogException(wrappedException, "");
                throw wrappedException;
            }
            catch( Exception exception )
            {
                // Could not update pattern shape parameters
                throw new SALPatterningException("Could not set pattern property, '" + failingParameter + "', due to error: " + exception.Message, exception);
            }
        }
    }
}
