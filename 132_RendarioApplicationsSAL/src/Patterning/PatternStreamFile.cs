/*
 * Describes a pattern whose beam path comes from a stream file placed at a center point with a
 * rotation, and carries it to the patterning server. CreateServerPattern gets the server object
 * from the factory. The two Update methods then copy application, beam, file name, center,
 * rotation and the shared pattern parameters onto it through SetServerPatternProperties; they
 * differ only in a yield at the end. ValidateServerPattern checks depth and file existence, and
 * server failures surface as SALPatterningException naming the property being written.
 */
namespace Rendario.Applications.SAL.Patterning
{
    using System;
    using System.Runtime.InteropServices;

    using Rendario.Applications.SAL.Infrastructure;

    using Common.Metadata;
    using Common.Quantities;

    using WindowsPoint = System.Windows.Point;

    using SDBPatternDefinitionExLib          = SDBPATTERNEXLIBLib;
    using xTInstrument                       = xTInstrument;

    using Rendario.Applications.SAL.Patterning.Infrastructure;

    internal class PatternStreamFile : Pattern, IPatternStreamFile
    {
        private string filename;

        private Point<Length> position;
        /// <summary>
        /// Only reachable through TotalTime; none of the server-side methods here send it.
        /// </summary>
        protected Time totalTime; 

        public PatternStreamFile( PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication , string filename, Point<Length> position, Angle rotation)
          : base( patterningApplicationManager, beamType, patterningApplication )
        {
            this.filename = filename;
            this.position = position;
            // rotation is an inherited field; the constructor is the only place here that sets it.
            this.rotation = rotation;
        }

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        public Point<Length> CenterLocation
        {
            get { return position; }
            set { position = value; }
        }

        public Time TotalTime
        {
            get { return totalTime; }
            set { totalTime = value; }
        }

        public override object Clone()
        {
            // MemberwiseClone makes a field-by-field shallow copy, so any reference-type field is
            // shared between the clone and the original.
            return MemberwiseClone();
        } 

        public override void AddOffset(Length x, Length y)
        {
            // Shifts the center by (x, y); for example, center (1 µm, 2 µm) with offset (0.5 µm,
            // 0) becomes (1.5 µm, 2 µm), while file name and rotation stay unchanged.
            position.X += x;
            position.Y += y;
        }

        // Server side editing
        public override SDBPatternDefinitionExLib.IPatternShapeEx CreateServerPattern( SDBPatternDefinitionExLib.IPatternFactoryEx serverPatternFactory )
        {
            // The lock only excludes other code that locks this same instance.
            lock(this)
            {
                try
                {
                    return serverPatternFactory.CreateStreamFile();
                }
                catch(Exception e)
                {
                    // Any factory failure, COM or not, is wrapped so that callers need only catch
                    // SALPatterningException; the original is kept as the inner exception.
                    throw new SALPatterningException("Could not create create server pattern", e);
                }
            }
        }

        public override void UpdateServerPatternBeforeAddToServerList( SDBPatternDefinitionExLib.IPatternShapeEx serverPattern )
        {
            // The cast throws InvalidCastException for any server shape that is not a
            // PatternStreamFileEx.
            SetServerPatternProperties((SDBPatternDefinitionExLib.PatternStreamFileEx) serverPattern, false);
        }

        public override void UpdateServerPatternAfterAddToServerList( SDBPatternDefinitionExLib.IPatternShapeEx serverPattern )
        {
            // Same property copy as the before-add update, but with the flag set so that the final
            // Sleep(0) runs.
            SetServerPatternProperties((SDBPatternDefinitionExLib.PatternStreamFileEx) serverPattern, true);
        }

        public override void ValidateServerPattern( SDBPatternDefinitionExLib.IPatternShapeEx serverPattern, Length hfw )
        {
            SDBPatternDefinitionExLib.PatternStreamFileEx streamFile = (SDBPatternDefinitionExLib.PatternStreamFileEx) serverPattern;

            // Depth is read from the server object, since this class holds no depth of its own;
            // zero or negative values, for example 0.0, throw with the value in the message.
            double depth = streamFile.Depth.Value;
            if(depth <= 0.0)
            {
                throw new SALPatterningException(string.Format("Pattern has an invalid depth of {0}", depth));
            }

            // The file name is written before the existence check, so the server object carries
            // the name even when the check then throws.
            streamFile.FileName.Value = filename;

            // File.Exists checks this process's file system and also returns false for null, empty
            // or inaccessible paths.
            if (System.IO.File.Exists(filename) == false)
            {
                throw new SALPatterningException(string.Format("File '{0}' does not exist.", filename));
            }
        }

        public override string ToString()
        {
            return string.Format("Rectangle(x={0} y={1} filename={2} position={3} rotation={4})", position.X, position.Y, filename, position, rotation);
        }

        
        private void SetServerPatternProperties( SDBPatternDefinitionExLib.PatternStreamFileEx serverPattern, bool updateAferAddToServerList )
        {
            SDBPatternDefinitionExLib.PatternApplication patternApplication = null;
            // A null PatterningApplication leaves the server's application as it is; a set one
            // that the manager cannot map is rejected before any property is written.
            if( PatterningApplication != null )
            {
                patternApplication = PatterningApplicationManager.GetPatterningApplicationObject( PatterningApplication );
                if(patternApplication == null)
                {
                    throw new SALPatterningException("Patterning application is not supported");
                }
            }

            // parameterName records which property is being written, so both catch blocks can name
            // it in the error.
            string parameterName = null;
            try
            {
                // Assigned only when it differs, so an unchanged application is not written again.
                if( patternApplication != null && patternApplication != serverPattern.Application )
                {
                    parameterName = "Application";
                    serverPattern.Application = patternApplication;
                }

                // The same rule applies to the beam: the SAL beam type is mapped to the platform
                // value and written only on a mismatch.
                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
                {
                    parameterName = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
                }
                
                // STREAMPATTERNFILE

                parameterName = "StreamPatternFile";

                serverPattern.FileName.Value = filename;

                parameterName = "CenterX";
                // Center coordinates go to the server in meters; for example, 5 µm becomes 5e-6.
                serverPattern.CenterX.Value                 = position.X.GetValue(LengthUnit.Meter);

                parameterName = "CenterY";
                serverPattern.CenterY.Value                 = position.Y.GetValue(LengthUnit.Meter);

                parameterName = "Rotation";
                serverPattern.Rotation.Value                = GetFlippedRotation(); 

                // Any failure inside AssignPatternParameters is reported under this generic label,
                // since the exact parameter is not known here.
                parameterName = "unspecified IPatternShapeEx parameter";
                AssignPatternParameters(serverPattern);

                // This yield is the only thing that sets the after-add update apart from the
                // before-add one.
                if (updateAferAddToServerList)
                {
                    Sleeping.Sleep(0);
                }
            }
            catch (COMException e)
            {
                // COM errors are translated using the failing parameter name, logged, then
                // rethrown; other exceptions are wrapped with the name and message but not logged
                // here.
                SALPatterningException translatedException = TranslateServerExceptionToErrorMessages(e, parameterName);
                
                SalLogger.LogException(translatedException);
                throw translatedException;
            }
            catch(Exception e)
            {
                throw new SALPatterningException("Could not set pattern property, '" + parameterName + "', due to error: " + e.Message, e);
            }
        }
    }
}
