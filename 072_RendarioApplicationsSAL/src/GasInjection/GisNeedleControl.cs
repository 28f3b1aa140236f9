/*
 * Serialises GIS needle moves for all ports of one manager with a single lock. A single move
 * issues the command, waits the configured delay in seconds and confirms the final state.
 * Retract-all repeatedly picks one still-inserted needle, retracts it and drops it from the
 * candidates. It then waits once, reports the ports whose retract failed, and finally checks that
 * every port is retracted. The port list is the manager's own list, so it includes ports added
 * after construction.
 */
namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL;
    using Rendario.Common.Metadata;
    using System;
    using System.Collections.Generic;

    internal class GisNeedleControl
    {
        private double gisInsertDelayTime;
        private double gisRetractDelayTime;
        private List<IGisPort> gisPortCollection;
        /// <summary>
        /// One lock is shared by insert, retract and retract-all, so needle commands are never
        /// issued concurrently through this controller.
        /// </summary>
        private object needleAccessLock = new object();

        public GisNeedleControl(List<IGisPort> gisPortCollection, GisNeedleSettings needleSettings)
        {
            this.gisPortCollection = gisPortCollection;
            this.gisInsertDelayTime = needleSettings.NeedleInsertDelayTime;
            this.gisRetractDelayTime = needleSettings.NeedleRetractDelayTime;
        }

        public void InsertNeedle(IGisNeedleInternal needle)
        {
            lock (needleAccessLock)
            {
                // When the object model refuses the command, the method returns quietly with no
                // wait and no check.
                if (needle.DoInsert())
                {
                    this.WaitAfterNeedleInsert();
                    // Checked only after the delay, so a needle still moving at that point counts
                    // as a failure.
                    if (needle.State != NeedleState.Inserted)
                    {
                        SALGasInjectionException exception1 = new SALGasInjectionException("GIS needle is not inserted");
                        throw exception1;
                    }
                }
            }
        }

        public void InsertNeedleToPosition(IGisNeedleInternal needle, string position)
       {
            lock (needleAccessLock)
            {
                if (needle.DoInsertToPosition(position))
                {
                    this.WaitAfterNeedleInsert();
                    if (needle.State != NeedleState.Inserted)
                    {
                        SALGasInjectionException exception1 = new SALGasInjectionException("GIS needle is not inserted");
                        throw exception1;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless the needle currently reports Inserted, so retracting a needle that
        /// is retracted or moving is not an error.
        /// </summary>
        public void RetractNeedle(IGisNeedleInternal needle)
        {
            lock (needleAccessLock)
            {
                if (needle.State == NeedleState.Inserted)
                {
                    if (needle.DoRetract())
                    {
                        this.WaitAfterNeedleRetract();
                        if (needle.State != NeedleState.Retracted)
                        {
                            SALGasInjectionException exception1 = new SALGasInjectionException("GIS needle is not retracted");
                            throw exception1;
                        }
                    }
                }
            }
        }

        public void RetractAllGisNeedles()
        {
            // Candidates are the ports that are inserted at this moment; a port that becomes
            // inserted later is not retracted.
            var potentialRetractGisPorts = new List<IGisPort>();
            var retractFailedGisPorts = new List<IGisPort>();
            lock (needleAccessLock)
            {
                foreach (var gisPort in this.gisPortCollection)
                {
                    if (gisPort.Needle.State == NeedleState.Inserted)
                    {
                        potentialRetractGisPorts.Add(gisPort);
                    }
                }

                // Records whether any retract moved a needle, so the final wait is only made when
                // something actually moved.
                var hasBeenRetracted = false;
                IGisPort retractablePort;
                // Each pass handles at most one port and removes it by reference. The loop ends
                // when TryRetractAnyGisNeedle returns null, meaning the list is empty or only
                // Changing needles remain.
                do
                {
                    bool hasBeenRetractedLocal;
                    retractablePort = this.TryRetractAnyGisNeedle(potentialRetractGisPorts, retractFailedGisPorts, out hasBeenRetractedLocal);
                    if (hasBeenRetractedLocal)
                    {
                        hasBeenRetracted = true;
                    }

                    if (retractablePort != null)
                    {
                        for (var i = 0; i < potentialRetractGisPorts.Count; i++)
                        {
                            if (ReferenceEquals(potentialRetractGisPorts[i], retractablePort))
                            {
                                potentialRetractGisPorts.RemoveAt(i);
                                break;
                            }
                        }
                    }

                } while (retractablePort != null);
                // When the needle is a GisNeedle, Retract has already waited inside RetractNeedle;
                // the re-entrant Monitor lock lets that nested call run on this thread. This extra
                // wait comes after the whole batch.
                if (hasBeenRetracted)
                {
                    this.WaitAfterNeedleRetract();
                }
            }

            // Failed ports are reported after the lock is released and before the final state
            // check, for example "Could not retract GIS needles for GIS ports: 'A' 'B'".
            if (retractFailedGisPorts.Count > 0)
            {
                string concatenatedFailedGisPortsNames = "Could not retract GIS needles for GIS ports:";
                foreach (IGisPort failedGisPorts in retractFailedGisPorts)
                {
                    concatenatedFailedGisPortsNames = $"{concatenatedFailedGisPortsNames} '{failedGisPorts.Name}'";
                }
                throw new SALGasInjectionException(concatenatedFailedGisPortsNames);
            }

            // Checks every port, not only the candidates. Changing and Undefined only log a
            // warning, while any other state that is not Retracted throws on the first such port.
            foreach (var gisPort in this.gisPortCollection)
            {
                NeedleState currentState = gisPort.Needle.State;
                if (currentState == NeedleState.Changing || currentState == NeedleState.Undefined)
                {
                    SalLogger.LogWarning($"GIS port '{gisPort.Name}' is not in a usable state. Current state= {currentState}");
                }
                else if (currentState != NeedleState.Retracted)
                {
                    throw new SALGasInjectionException($"GIS port '{gisPort.Name}' is not retracted. Current state= {currentState}");
                }
            }
        }

        /// <summary>
        /// Returns the first candidate it handled, whether it retracted it, found it already
        /// retracted or saw it fail, so the caller can remove it. Changing needles are skipped and
        /// stay candidates. Returns null when nothing else can be handled.
        /// </summary>
        private IGisPort TryRetractAnyGisNeedle(List<IGisPort> retractGisPorts, List<IGisPort> retractFailedGisPorts, out bool hasBeenRetracted)
        {
            hasBeenRetracted = false;
            IGisPort retractablePort = null;
            foreach (var gisPort in retractGisPorts)
            {
                var needle = gisPort.Needle;
                try
                {
                    var currentState = needle.State;
                    if (currentState == NeedleState.Changing)
                    {
                        continue;
                    }

                    // Already retracted, for example by another caller, so the port is removed
                    // from the candidates without sending a command.
                    if (currentState == NeedleState.Retracted)
                    {
                        retractablePort = gisPort;
                    }
                    else
                    {
                        retractablePort = gisPort;
                        try
                        {
                            needle.Retract();
                            // Becomes true as soon as the needle has left Inserted, even if it is
                            // not yet fully Retracted.
                            hasBeenRetracted = !(needle.State == NeedleState.Inserted);
                        }
                        catch (Exception)
                        {
                            // The port is still returned as retractablePort, so a failing port is
                            // removed and not retried forever.
                            retractFailedGisPorts.Add(gisPort);
                        }
                    }
                }
                catch (Exception)
                {
                    // Reading State itself failed; the port is marked as failed and removed in the
                    // same way.
                    retractablePort = gisPort;
                    retractFailedGisPorts.Add(gisPort);
                }

                if (retractablePort != null)
                {
                    break;
                }
            }

            return retractablePort;
        }

        private void WaitAfterNeedleInsert()
        {
            // The delay is in seconds: 1.5 becomes 1500 ms, and the int cast drops fractions, so
            // 0.0004 s becomes 0.
            Sleeping.Sleep((int)(gisInsertDelayTime * 1000));
        }

        private void WaitAfterNeedleRetract()
        {
            Sleeping.Sleep((int)(gisRetractDelayTime * 1000));
        }
    }
}
