/*
 * Sends a free-form point list (position, dwell, blanking) to the server as a stream pattern. The
 * server factory creates a plain rectangle, and ValidateServerPattern later sets its X pitch from
 * the field width and replaces its content. CreatePatternPositionData copies the points into a
 * native position buffer. The buffer is attached to the shape's control interface, and
 * CreatePatternEpilog enables the shape and sets dwell, beam and pass count. NumberOfPoints,
 * PointPattern and PassCount must be set, and agree, before ValidateServerPattern runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Common;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using LibCompositeImage;
using PatternPositionData = LibCompositeImage.PatternPositionData;
using Rendario.Applications.SAL.Patterning;
using SAL = Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Patterning
{
    internal class PatternStream : Pattern, IPatternStream
    {
        /// <summary>
        /// A dwell of one microsecond, in seconds.
        /// </summary>
        protected const double OneMicroSecond = 0.000001;
        private int passCount;
        private IEnumerable<PatternPoint> pointPattern;
        private int numberOfPoints;
        private readonly ISessionInformation sessionInformation;

        /// <summary>
        /// Stream patterns pass no patterning application to the base class.
        /// </summary>
        public PatternStream(PatterningApplicationManager patterningApplicationManager, 
                             ISessionInformation sessionInformation) 
            : base(patterningApplicationManager, (IPatterningApplication)null)
        {
            this.sessionInformation = sessionInformation;
        }

        /// <summary>
        /// Does nothing; the real work happens in ValidateServerPattern.
        /// </summary>
        public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
        {
        }

        public override object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Searches PatternList1 to PatternList4 for a shape with the same ID. Returns null if none
        /// matches, or if the match does not support IPatternShapeControl.
        /// </summary>
        protected xTInstrument.IPatternShapeControl FindPatternShapeControlInServer(
            IPatternShapeEx serverPattern)
        {
            RendarioObjectmodelObject objectModel = sessionInformation.ObjectModel;
            for (int i = 1; i <= 4; i++)
            {
                string paternListName = "Instrument.Patterning.PatternLists.PatternList" + i.ToString();
                IPatternList patternList = (IPatternList)objectModel.GetObject(paternListName);
                foreach (xTInstrument.IPatternShape patternShape in (IEnumerable)patternList)
                {
                    if (patternShape.ID == serverPattern.ID)
                    {
                        return patternShape as xTInstrument.IPatternShapeControl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the server shape directly when it supports the control interface, otherwise falls
        /// back to the list lookup. The native buffer is released in finally, so it is freed
        /// whether or not the transfer succeeds.
        /// </summary>
        protected virtual void CreatePattern(IPatternShapeEx serverPattern)
        {
            xTInstrument.IPatternShapeControl patternShapeControl = serverPattern as xTInstrument.IPatternShapeControl
                                                                    ?? FindPatternShapeControlInServer(serverPattern);
            double loopTimeLocal;

            LibCompositeImage.PatternPositionData patternPositionData = null;
            try
            {
                // prepare pattern data
                patternPositionData = CreatePatternPositionData(out loopTimeLocal);

                // store pattern data in xT system
                patternShapeControl.PatternData = patternPositionData;
                SAL.SalLogger.Log("about to get pattern data from patternShapeControl");
            }
            finally
            {
                // Since we have the managed copy now, we can release the COM object right away,
                // instead of waiting for the garbage collector to do it.
                if (patternPositionData != null)
                {
                    Marshal.ReleaseComObject(patternPositionData);
                }
            }

            // set general pattern parameters
            CreatePatternEpilog(serverPattern, loopTimeLocal);

        }

        /// <summary>
        /// Total time is loop time times pass count, but it is only logged, never written. After
        /// the writes, the pass count is read back, and a mismatch only logs a warning.
        /// </summary>
        protected void CreatePatternEpilog(IPatternShapeEx serverPattern, double localLoopTime)
        {
            // set pattern parameters
            try
            {
                serverPattern.Enable.Value = true;

                // We need to set the value of the DwellTime to make sure that we save the 
                // PatternData instead of the Dwell + Shape
                serverPattern.DwellTime.Value = OneMicroSecond;

                // Setting beam type
                serverPattern.Beam.Value = ConvertBeamToXtBeam(beamType);

                // Calculate and set total pattern time
                double totalPatternTime = localLoopTime * passCount;
                SAL.SalLogger.Log(string.Format("Total patterning time is {0}s ", totalPatternTime));

                serverPattern.PassCount.Value = passCount;
            }
            catch (COMException exception)
            {
                if (exception.ErrorCode == unchecked((int)0x80010105))    //known error code when too many points for the patterning engine
                {
                    LogAndThrow("Probably too many points in pattern: ", exception);
                }
                else
                {
                    LogAndThrow("COMException while setting pattern parameters: ", exception);
                }
            }
            catch (Exception exception)
            {
                LogAndThrow("Exception while setting pattern parameters: ", exception);
            }

            int serverPassCount = serverPattern.PassCount.Value;

            if (serverPassCount != passCount)
            {
                SAL.SalLogger.LogWarning(
                    string.Format("Server pass count for 'Stream Pattern' is not set correctly. Target: {0}, Actual: {1}",
                                  passCount,
                                  serverPassCount));
            }
        }

        /// <summary>
        /// Maps only Electron and Ion; any other beam type throws NotImplementedException.
        /// </summary>
        protected static xTInstrument.enDBBeamType ConvertBeamToXtBeam(BeamType beam)
        {
            switch (beam)
            {
                case BeamType.Electron: return xTInstrument.enDBBeamType.dbElectron;
                case BeamType.Ion:
                    return xTInstrument.enDBBeamType.dbIon;
                default:
                    throw new NotImplementedException("Unknown beam type.");
            }
        }

        /// <summary>
        /// Calls itself on each inner exception, so a whole chain is logged, framed by
        /// InnerException markers.
        /// </summary>
        protected static void LogException(Exception exception)
        {
            SAL.SalLogger.Log("Exception caught");
            SAL.SalLogger.Log("Type: " + exception.GetType());
            SAL.SalLogger.Log("Message: " + exception.Message);
            SAL.SalLogger.Log("StackTrace: " + exception.StackTrace);
            SAL.SalLogger.Log("TargetSite: " + exception.TargetSite);
            if (exception.InnerException != null)
            {
                SAL.SalLogger.Log("InnerException...");
                LogException(exception.InnerException);
                SAL.SalLogger.Log("...InnerException");
            }
        }

        /// <summary>
        /// Always throws: it logs the action and exception, then raises SALPatterningException
        /// whose message starts with the action text.
        /// </summary>
        protected static void LogAndThrow(string action, Exception e)
        {
            SAL.SalLogger.Log(action + "...");
            LogException(e);
            throw new SALPatterningException(action + e.Message, e);
        }

        /// <summary>
        /// Upper bound enforced by the NumberOfPoints setter.
        /// </summary>
        private static int GetMaximumNumberOfPoints()
        {
            return 8000000;
        }

        /// <summary>
        /// Allocates numberOfPoints slots and writes each point through a raw pointer to element 0.
        /// Points beyond that size are counted but not written. A count mismatch throws, so 5
        /// points against a size of 3 fail, and so do 2. Loop time sums the untranslated Dwell
        /// values of the written points.
        /// </summary>
        protected unsafe PatternPositionData CreatePatternPositionData(out double loopTimeLocal)
        {
            PatternPositionDataClass dataClass = new PatternPositionDataClass();
            ((PatternPositionData)dataClass).SetSize(numberOfPoints);

            try
            {
                // The out parameter must be assigned before the loop adds to it.
                loopTimeLocal = 0;

                LibCompositeImage.PatternPosition* pointer =
                    (LibCompositeImage.PatternPosition*)(void*)(IntPtr)
                    ((IPatternPositionDataAccess)((PatternPositionData)dataClass).GetAccess()).GetData(0);

                int count = 0;
                foreach (PatternPoint point in pointPattern)
                {
                    if (count < numberOfPoints)
                    {
                        pointer[count].BeamBlank = TranslateBeamBlanker(point.Blank);
                        pointer[count].dDwell = TranslateDwellTime(point.Dwell);
                        loopTimeLocal = loopTimeLocal + point.Dwell;
                        pointer[count].dX = point.X;
                        pointer[count].dY = point.Y;
                    }
                    count++;
                }

                if (count != numberOfPoints)
                {
                    throw new SALPatterningException(
                        string.Format("The number of pattern points in the list {0} is not equal the specified number of {1}.", count, numberOfPoints));
                }

                SAL.SalLogger.Log(string.Format("Loop time is {0}s", loopTimeLocal));
                return dataClass;
            }
            catch (Exception e)
            {
                SAL.SalLogger.Log(string.Format("Download of pattern position data to xT server failed. {0}", e.Message));
                throw;
            }
        }

        /// <summary>
        /// Virtual hook for subclasses: true becomes 1, false becomes 0.
        /// </summary>
        protected virtual byte TranslateBeamBlanker(bool blankerFlag)
        {
            if (blankerFlag == false) return 0;
            else return 1;
        }

        /// <summary>
        /// Virtual hook; here the dwell time passes through unchanged.
        /// </summary>
        protected virtual double TranslateDwellTime(double pointDwellTime)
        {
            return pointDwellTime;
        }

        #region IPatternStream Members

        /// <summary>
        /// Offsetting is not supported for stream patterns.
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
            throw new NotImplementedException("Add offset is not implemented.");
        }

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
                // Values above 8,000,000 are rejected with a SALPatterningException that has no
                // message.
                if (value > GetMaximumNumberOfPoints())
                {
                    throw new SALPatterningException();
                }
                numberOfPoints = value;
            }
        }
        #endregion
        #region CreateServerPattern

        /// <summary>
        /// Stream patterns are built from a plain rectangle.
        /// </summary>
        public override SDBPATTERNEXLIBLib.IPatternShapeEx CreateServerPattern(
            SDBPATTERNEXLIBLib.IPatternFactoryEx serverPatternFactory)
        {
            lock (this)
            {
                // The server factory has no dedicated stream pattern, so a rectangle
                // is created and its pattern data is replaced later.
                return serverPatternFactory.CreateRectangle();
            }
        }
        #endregion

        /// <summary>
        /// Does nothing after the shape joins the server list.
        /// </summary>
        public override void UpdateServerPatternAfterAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
        }

        /// <summary>
        /// The cast relies on CreateServerPattern having made a rectangle. PitchX is set to
        /// hfw/1024 (for example, 102.4 becomes 0.1), and then the point data is built and
        /// attached.
        /// </summary>
        public override void ValidateServerPattern(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern, Length hfw)
        {
            ((SDBPATTERNEXLIBLib.IPatternRectangleEx)serverPattern).PitchX.Value = (double)(Quantity)(hfw / 1024.0);
           
            CreatePattern(serverPattern);
        }
    }
}
