/*
 * Streams a caller-supplied list of points to the server as a rectangle shape whose position data
 * is replaced point by point. Callers set PassCount, NumberOfPoints, PointPattern and Beam first.
 * ValidateServerPattern then sets the rectangle pitch and calls CreatePattern. CreatePattern finds
 * the server shape's control interface, fills a position-data buffer through a raw pointer, and
 * hands the buffer to that control. It then runs CreatePatternEpilog, which enables the shape,
 * sets its dwell, beam and pass count, and checks the pass count it reads back. Failures are
 * logged with their full inner-exception chain and rethrown as SALPatterningException.
 */
using System;
using System.Collections.Generic;

using Rendario.Applications.SAL.Infrastructure;

using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Implementation of the IPatternStream of the SAL Microscope dll. Created and used by the Microscope dll.
    /// </summary>
    class PatternStream : Pattern, IPatternStream
    {
        #region Members

        /// <summary>
        /// Dwell written to the shape itself in the epilog; the dwell of each point travels
        /// separately in the position data.
        /// </summary>
        protected const double OneMicroSecond = 1e-6;

        /// <summary>
        /// Number of passes sent to the server; it is also multiplied by the loop time to give the
        /// logged total patterning time.
        /// </summary>
        private int passCount;
        /// <summary>
        /// Enumerated once per CreatePatternPositionData call and must yield exactly numberOfPoints
        /// items, or that call throws.
        /// </summary>
        private IEnumerable<PatternPoint> pointPattern;
        /// <summary>
        /// Size given to the position-data buffer; the NumberOfPoints setter rejects values above
        /// 8,000,000.
        /// </summary>
        private int numberOfPoints;
        /// <summary>
        /// Supplies the object model that FindPatternShapeControlInServer searches when the shape
        /// does not expose the control interface itself.
        /// </summary>
        private readonly ISessionInformation sessionInformation;

        #endregion

        #region Construction

        /// <summary>
        /// The base receives null as its second argument; the beam is set later through the Beam
        /// property.
        /// </summary>
        public PatternStream( PatterningApplicationManager patterningApplicationManager, ISessionInformation sessionInformation )
            : base(patterningApplicationManager, null)
        {
            this.sessionInformation = sessionInformation;
        }


        #endregion
        #region Non-public methods
        public override void UpdateServerPatternBeforeAddToServerList( IPatternShapeEx serverPattern )
        {
            // This pattern does not need to update any pattern parameters before it is downloaded to the server, so we simply do nothing here.
        }
        #endregion

        #region ICloneable Members
        public override object Clone()
        {
            throw new Exception( "The method or operation is not implemented." );
        }
        #endregion

        #region IPatternStream members

        /// <summary>
        /// Scans PatternList1 through PatternList4 in order and returns the first shape whose ID
        /// equals the given shape's ID. It returns null when nothing matches, and also when the
        /// match does not implement IPatternShapeControl, because of the 'as' cast.
        /// </summary>
        protected IPatternShapeControl FindPatternShapeControlInServer(IPatternShapeEx serverPattern)
        {
            var model = this.sessionInformation.ObjectModel;
            // find all pattern groups
            for (int i = 1; i <= 4; ++i)
            {
                // find each pattern group 
                var patternGroup = (IPatternList)model.GetObject("Instrument.Patterning.PatternLists.PatternList" + i.ToString());
                // The pattern list is walked through the non-generic IEnumerable, and each item is
                // cast to IPatternShape as it is read.
                foreach (IPatternShape pattern in (System.Collections.IEnumerable)patternGroup)
                {
                    // check each pattern in each pattern group for the "right one" which is identified by an unique id
                    if (pattern.ID == serverPattern.ID)
                    {
                        return pattern as IPatternShapeControl;
                    }
                }
            }
            return null;
        }

        protected virtual void CreatePattern(IPatternShapeEx serverPattern)
        {
            // A shape that already exposes the control interface is used directly; otherwise its
            // server-side counterpart is looked up by ID.
            var patternshapecontrol = serverPattern as IPatternShapeControl ?? FindPatternShapeControlInServer(serverPattern);

            double loopTimeLocal;

            PatternPositionData data = null;
            // The finally block releases the COM wrapper for the buffer once it has been handed to
            // the control, whether or not that hand-off succeeded; data stays null if building the
            // buffer threw.
            try
            {
                data = CreatePatternPositionData(out loopTimeLocal);
                patternshapecontrol.PatternData = data;
                SalLogger.Log("about to get pattern data from patternShapeControl");
            }
            finally
            {
                if (data!=null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject( data );
            }
            
            // Reached only if the buffer was built and assigned without an exception, so
            // loopTimeLocal is set by then.
            CreatePatternEpilog(serverPattern, loopTimeLocal);
        }

        protected void CreatePatternEpilog(IPatternShapeEx serverPattern, double localLoopTime)
        {
            try
            {
                serverPattern.Enable.Value = true;
                serverPattern.DwellTime.Value = OneMicroSecond;
                serverPattern.Beam.Value = ConvertBeamToXtBeam(beamType);

                // SetPassCount
                double maxPatternTime = localLoopTime * passCount;

                SalLogger.Log(String.Format("Total patterning time is {0}s ", maxPatternTime));

                // need to set pass count last after we get total pattern time for server
                serverPattern.PassCount.Value = passCount;
            }
            catch (System.Runtime.InteropServices.COMException cex)
            {
                // One specific COM error code is reported as probably too many points; every other
                // COM error gets the generic message. Both paths throw through LogAndThrow.
                if( cex.ErrorCode == unchecked((int)0x80010105) )
                {
                    LogAndThrow("Probably too many points in pattern: ", cex);
                }
                else
                {
                    LogAndThrow("COMException while setting pattern parameters: ", cex);
                }
            }
            catch(Exception e)
            {
                LogAndThrow("Exception while setting pattern parameters: ", e);
            }

            // Read back after the try block; a mismatch only logs a warning and does not fail the
            // call.
            int actPassCount = serverPattern.PassCount.Value;
            if (actPassCount != passCount)
            {
                SalLogger.LogWarning(string.Format("Server pass count for 'Stream Pattern' is not set correctly. Target: {0}, Actual: {1}", passCount, actPassCount));
            }
        }

        /// <summary>
        /// Only Electron and Ion are mapped; any other value throws NotImplementedException, which
        /// CreatePatternEpilog's general catch wraps.
        /// </summary>
        protected static enDBBeamType ConvertBeamToXtBeam(BeamType beam)
        {
            switch( beam )
            {
                case BeamType.Electron:
                    return enDBBeamType.enElectron;

                case BeamType.Ion:
                    return enDBBeamType.enIon;

                default:
                    throw new NotImplementedException("Unknown beam type.");
            }
        }

        /// <summary>
        /// Recurses down the InnerException chain and brackets each nested block with markers, so a
        /// chain of three exceptions logs three blocks, each nested one inside the last.
        /// </summary>
        protected static void LogException(Exception exception)
        {
            SalLogger.Log( "Exception caught" );
            SalLogger.Log( "Type: " + exception.GetType() );
            SalLogger.Log( "Message: " + exception.Message );
            SalLogger.Log( "StackTrace: " + exception.StackTrace );
            SalLogger.Log( "TargetSite: " + exception.TargetSite );

            if( exception.InnerException != null )
            {
                SalLogger.Log( "InnerException..." );
                LogException( exception.InnerException );
                SalLogger.Log( "...InnerException" );
            }
        }

        /// <summary>
        /// Always throws: the message is the action text followed by the original message, and the
        /// original exception is kept as the inner exception. Callers' catch blocks therefore never
        /// fall through.
        /// </summary>
        protected static void LogAndThrow( string action, Exception e )
        {
            SalLogger.Log( action + "..." );
            LogException( e );
            throw new SALPatterningException( action+e.Message, e );
        }

        static int GetMaximumNumberOfPoints()
        {
            // there is no valid reason to limit the maximum number of points
            // but it makes sense to know when something goes super-wrong
            return 8000000;
        }

        /// <summary>
        /// Allocates a COM buffer of numberOfPoints entries and writes blank, dwell, X and Y for
        /// each point through a pointer to element 0. It sums the raw dwell times into
        /// loopTimeLocal. Example: 1,000 points of 1e-6 s each give a loop time of 0.001 s.
        /// </summary>
        protected unsafe PatternPositionData CreatePatternPositionData( out double loopTimeLocal )
        {
            PatternPositionData data = new PatternPositionDataClass();
            data.SetSize(numberOfPoints);
            try
            {
                // local variable for total loop time
                loopTimeLocal = 0.0;

                // Writes through this pointer are not bounds-checked, so the i < numberOfPoints
                // guard below is what keeps them inside the buffer.
                PatternPosition* pData = (PatternPosition*)((IntPtr)(((IPatternPositionDataAccess)data.GetAccess()).GetData((uint)0))).ToPointer();
                int i = 0;
                foreach( var pattern in pointPattern )
                {
                    // Extra points are counted but not written. Example: with numberOfPoints 3 and
                    // five points, three entries are filled, i ends at 5, and the count check
                    // throws.
                    if (i < numberOfPoints) 
                    {
                        pData[i].BeamBlank = TranslateBeamBlanker(pattern.Blank);
                        pData[i].dDwell = TranslateDwellTime( pattern.Dwell );

                        // try and add to loopTime
                        loopTimeLocal += pattern.Dwell;

                        pData[i].dX = pattern.X;
                        pData[i].dY = pattern.Y;
                    }
                    i++;
                }

                // Also catches short lists: with two points and numberOfPoints 3, i ends at 2 and
                // this throws.
                if( i != numberOfPoints )
                {
                    throw new SALPatterningException( String.Format( "The number of pattern points in the list {0} is not equal the specified number of {1}.", i, numberOfPoints ) );
                }

                SalLogger.Log(String.Format("Loop time is {0}s", loopTimeLocal));
                return data;
            }
            catch( Exception exc )
            {
                // Logs the failure and rethrows the same exception unchanged.
                SalLogger.Log( String.Format( "Download of pattern position data to xT server failed. {0}", exc.Message ) );
                throw;
            }
        }

        /// <summary>
        /// Override hook: true becomes 1 and false becomes 0 in the BeamBlank byte.
        /// </summary>
        protected virtual byte TranslateBeamBlanker(bool blankerFlag)
        {
            return (byte)(blankerFlag ? 1 : 0);
        }

        /// <summary>
        /// Identity by default. An override changes only the dwell written to the buffer, while the
        /// loop time still sums the untranslated value.
        /// </summary>
        protected virtual double TranslateDwellTime(double pointDwellTime)
        {
            return pointDwellTime;
        }

        #endregion

        #region IPattern

        public override void AddOffset( Length x, Length y )
        {
            throw new NotImplementedException( "Add offset is not implemented." );
        }

        #endregion

        #region IPatternStream Members

        /// <summary>
        /// The getter reads the inherited BeamType property, while the setter writes the beamType
        /// field that the epilog converts.
        /// </summary>
        public BeamType Beam
        {
            get
            {
                return BeamType;
            }
            set
            {
                beamType = value;
            }
        }

        public int PassCount
        {
            get
            {
                return passCount;
            }
            set
            {
                passCount = value;
            }
        }

        public IEnumerable<PatternPoint> PointPattern
        {
            get
            {
                return pointPattern;
            }
            set
            {
                pointPattern = value;
            }
        }

        public int NumberOfPoints
        {
            get
            {
                return numberOfPoints;
            }
            set
            {
                if (value>GetMaximumNumberOfPoints())
                {
                    throw new SALPatterningException();
                }
                numberOfPoints = value;
            }
        }
        #endregion


        /// <summary>
        /// The stream is carried by an ordinary rectangle shape, whose position data CreatePattern
        /// later replaces.
        /// </summary>
        public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
        {
            lock (this)
            {
                return serverPatternFactory.CreateRectangle();
            }
        }

        public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
        {
            // This pattern does not need to update any pattern parameters after it is downloaded to the server, so we simply do nothing here.            
        }

        public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
        {
            PatternRectangleEx rectangle = (PatternRectangleEx)serverPattern;
            // Pitch X is the field width divided by 1024; for example, an hfw of 1.024e-4 gives
            // 1e-7.
            rectangle.PitchX.Value = hfw.Value / 1024;

            // Validation is where the point data is actually built and sent to the server.
            CreatePattern(serverPattern);
        }
    }
}
