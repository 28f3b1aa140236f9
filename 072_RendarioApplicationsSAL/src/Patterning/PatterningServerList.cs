/*
 * Bridges SAL patterns and one view's platform pattern list. Add walks a SAL pattern list and has
 * each pattern build and fill its server counterpart around its insertion into the platform list.
 * It can also validate each one against its beam's target field width, and it returns the server
 * objects added. The class also removes patterns, rebuilds SAL patterns from the server list
 * through PatternFactory, finds a server pattern by ID, and maps the patterning mode between the
 * SAL and platform enums.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;

using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using XT_Instrument_Gen = Rendario.XT.Instrument.gen;
using XT_ViewServer_Gen = Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Patterning
{
    class PatterningServerList
    {
        private readonly XT_ViewServer_Gen.IPatternFactoryEx serverPatternFactory;
        private readonly XT_ViewServer_Gen.IPatternListEx serverPatternList;
        private readonly IMicroscope microscopeParent;
        /// <summary>
        /// Read only for its state, to tell whether new patterns can be added after clearing.
        /// </summary>
        private readonly XT_Instrument_Gen.PatternEngine serverPatternEngine;

        public PatterningServerList(XT_ViewServer_Gen.IPatternFactoryEx serverPatternFactory, XT_ViewServer_Gen.IPatternListEx serverPatternList, XT_Instrument_Gen.PatternEngine serverPatternEngine, IMicroscope microscope)
        {
            this.serverPatternFactory = serverPatternFactory;
            this.serverPatternList = serverPatternList;
            microscopeParent = microscope;
            this.serverPatternEngine = serverPatternEngine;
        }

        public List<XT_ViewServer_Gen.IPatternShapeEx> Add(IPatternList patternList, Boolean validatePattern)
        {
            List<XT_ViewServer_Gen.IPatternShapeEx> addedPatterns = new List<XT_ViewServer_Gen.IPatternShapeEx>();
            try
            {
                SalLogger.Log(String.Format("Adding {0} pattern(s) to the server patterning list.", patternList.Count));
                // Each entry is cast to Pattern. An entry of another IPattern type throws
                // InvalidCastException, which the outer catch wraps as "Cannot add pattern".
                foreach (Pattern pattern in patternList)
                {
                    XT_ViewServer_Gen.IPatternShapeEx serverPattern = pattern.CreateServerPattern(serverPatternFactory);
                    // Before-add, add and after-add must stay in this order: the pattern writes
                    // its values once before insertion and again afterwards.
                    pattern.UpdateServerPatternBeforeAddToServerList(serverPattern);
                    serverPatternList.Add(serverPattern);
                    pattern.UpdateServerPatternAfterAddToServerList(serverPattern);

                    // Beam lookup and validation come after insertion. A pattern that fails here
                    // is already in the server list but not in the returned list, and patterns
                    // handled earlier in the loop also stay in the server list.
                    IBeam beam = GetPatternBeam(pattern);
                    if (beam != null)
                    {
                        if (validatePattern)
                        {
                            pattern.ValidateServerPattern(serverPattern, beam.HorizontalFieldWidth.TargetValue);
                        }
                    }
                    else
                    {
                        throw new SALPatterningException("No Beam found for " + pattern.BeamType.ToString());
                    }
                    addedPatterns.Add(serverPattern);
                }

            }
            catch (SALPatterningException)
            {
                // Rethrown as is, so the general catch below does not wrap it a second time.
                throw;
            }            
            catch (Exception ex) // Capture the inner exception for detailed error when failing to add the pattern.
            {
                throw new SALPatterningException("Cannot add pattern", ex);
            }

            return addedPatterns;
        }

        private IBeam GetPatternBeam(Pattern pattern)
        {
            IBeam patternBeam = null;
            // Only Electron and Ion are accepted; any other BeamType throws. A null result means
            // the microscope has no such beam, and Add reports that case.
            if (pattern.BeamType == BeamType.Electron)
            {
                patternBeam = microscopeParent.Beams.ElectronBeam;
            }
            else if (pattern.BeamType == BeamType.Ion)
            {
                patternBeam = microscopeParent.Beams.IonBeam;
            }
            else
            {
                throw new SALPatterningException("Beam type is invalid " + pattern.BeamType.ToString());
            }

            return patternBeam;
        }

        public void RemoveAll()
        {
            try
            {
                XT_ViewServer_Gen.IPatternShapeEx serverPattern;
                System.Collections.IEnumerator patternEnumerator = serverPatternList.GetEnumerator();
                while (patternEnumerator.MoveNext()) // note the iterator will change after each Remove
                {
                    serverPattern = (XT_ViewServer_Gen.IPatternShapeEx)patternEnumerator.Current;
                    serverPatternList.Remove(serverPattern.ID);
                }
                // Reached only after every removal has succeeded.
                WaitForPatternsAddable();
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot remove pattern", ex);
            }
        }

        public void RemovePattern(Int32 id)
        {
            try
            {
                serverPatternList.Remove(id);
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot remove pattern", ex);
            }
        }

        public IPatternList GetAllPatterns(PatternFactory patternFactory)
        {
            // Created outside the try, and only COMException is wrapped. Other failures, such as
            // one from CreatePatternFromXt, propagate unchanged.
            IPatternList allPatterns = SalLogger.Create<PatternList, IPatternList>();
            try
            {

                System.Collections.IEnumerator patternEnumerator = serverPatternList.GetEnumerator();
                foreach (XT_ViewServer_Gen.IPatternShapeEx serverPattern in serverPatternList)
                {
                    allPatterns.Add(patternFactory.CreatePatternFromXt(serverPattern));
                }
            }
            catch (COMException ex)
            {
                throw new SALPatterningException("Cannot get all patterns", ex);
            }

            return allPatterns;
        }

        public XT_ViewServer_Gen.IPatternShapeEx GetServerPattern(Int32 id)
        {
            // Linear scan by ID. The first match is returned, and a missing ID throws
            // SALPatterningException.
            foreach (XT_ViewServer_Gen.IPatternShapeEx serverPattern in serverPatternList)
            {
                if (serverPattern.ID == id)
                {
                    return serverPattern;
                }
            }

            throw new SALPatterningException("There is no such XT pattern (with ID = " + id.ToString() + ").");
        }

        public void SetPatterningMode(PatterningMode patterningMode)
        {
            XT_Instrument_Gen.enParameterMillMode platformMillMode;
            // Only Serial and Parallel have platform equivalents; any other value throws before
            // the server list is touched.
            switch (patterningMode)
            {
                case PatterningMode.Serial:
                    platformMillMode = XT_Instrument_Gen.enParameterMillMode.Serial;
                    break;
                case PatterningMode.Parallel:
                    platformMillMode = XT_Instrument_Gen.enParameterMillMode.Parallel;
                    break;
                default:
                    throw new InvalidOperationException("Unsupported PatterningOrder");
            }

            serverPatternList.Mode.Value = platformMillMode;
        }

        public PatterningMode GetPatterningMode()
        {
            XT_Instrument_Gen.enParameterMillMode platformMillMode;

            platformMillMode = serverPatternList.Mode.Value;
            // A platform mode other than Serial or Parallel throws rather than mapping to a
            // default.
            switch (platformMillMode)
            {
                case XT_Instrument_Gen.enParameterMillMode.Serial:
                    return PatterningMode.Serial;
                case XT_Instrument_Gen.enParameterMillMode.Parallel:
                    return PatterningMode.Parallel;
                default:
                    throw new InvalidOperationException("Unsupported PatterningOrder");
            }
        }

        private void WaitForPatternsAddable()
        {
            // Checks the engine state once and, if it is neither Idle nor ReadyToPattern, pauses a
            // single 100 ms without checking again.
            if (!isPatternAddable())
            {
                Sleeping.Sleep(100);
            }
        }

        private Boolean isPatternAddable()
        {
            XT_Instrument_Gen.enPatterningState patterningState;
            patterningState = serverPatternEngine.State;
            return ((patterningState == XT_Instrument_Gen.enPatterningState.Idle) || (patterningState == XT_Instrument_Gen.enPatterningState.ReadyToPattern));
        }

    }
}
