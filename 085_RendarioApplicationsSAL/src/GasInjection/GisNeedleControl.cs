/*
 * Serializes GIS needle movement across all ports with one lock. It adds a delay after each move
 * and then checks the resulting state. A needle passes itself in; the control calls its DoInsert
 * or DoRetract and reads State. RetractAllGisNeedles works on the port list shared with
 * GisManager: it retracts inserted needles one at a time, collects failures, waits once more, then
 * checks that every usable needle reports Retracted. GisNeedleSettings carries the two delays in.
 */
using Rendario.Common.Metadata;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.GasInjection
{
    class GisNeedleControl
    {
        private double gisInsertDelayTime;
        private double gisRetractDelayTime;

        private List<IGisPort> gisPortCollection;
        /// <summary>
        /// One lock per control instance; all ports of one GisManager share it, so no two needle
        /// moves overlap.
        /// </summary>
        private object needleAccessLock = new object();

        public GisNeedleControl(List<IGisPort> gisPortCollection, GisNeedleSettings needleSettings)
        {
            this.gisPortCollection = gisPortCollection;
            this.gisInsertDelayTime = needleSettings.NeedleInsertDelayTime;
            this.gisRetractDelayTime = needleSettings.NeedleRetractDelayTime;
        }

        /// <summary>
        /// If DoInsert returns false, the method returns quietly, with no delay and no state check.
        /// </summary>
        public void InsertNeedle(IGisNeedleInternal needle)
        {
            lock (needleAccessLock)
            {
                if (needle.DoInsert())
                {
                    WaitAfterNeedleInsert();
                    // The state is re-read only after the insert delay, so a needle still moving
                    // at that point is reported as a failure.
                    if (needle.State != NeedleState.Inserted)
                    {
                        throw new SALGasInjectionException("GIS needle is not inserted");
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
                    WaitAfterNeedleInsert();
                    if (needle.State != NeedleState.Inserted)
                    {
                        throw new SALGasInjectionException("GIS needle is not inserted");
                    }
                }
            }
        }

        /// <summary>
        /// Only an Inserted needle is retracted; Retracted, Unknown or any other state returns
        /// without action.
        /// </summary>
        public void RetractNeedle(IGisNeedleInternal needle)
        {
            lock (needleAccessLock)
            {
                if (needle.State == NeedleState.Inserted && needle.DoRetract())
                {
                    WaitAfterNeedleRetract();
                    if (needle.State != NeedleState.Retracted)
                    {
                        throw new SALGasInjectionException("GIS needle is not retracted");
                    }
                }
            }
        }

        /// <summary>
        /// For a GisNeedle, each needle.Retract call re-enters this lock through RetractNeedle.
        /// Monitor locks are reentrant on the same thread, so this works, and each such call waits
        /// its own retract delay. The wait after the loop comes on top of those.
        /// </summary>
        public void RetractAllGisNeedles()
        {
            List<IGisPort> retractGisPorts = new List<IGisPort>();
            List<IGisPort> retractFailedGisPorts = new List<IGisPort>();

            lock (needleAccessLock)
            {
                // Snapshot of the ports whose needles are Inserted at the start; the final check
                // below covers the whole collection.
                foreach (IGisPort gisPort in gisPortCollection)
                {
                    if (gisPort.Needle.State == NeedleState.Inserted)
                    {
                        retractGisPorts.Add(gisPort);
                    }
                }

                bool anyNeedleHasBeenRetracted = false;
                IGisPort portWithProcessedNeedle;
                // Each pass handles the first eligible port and removes it. For example, with A
                // and B inserted: pass 1 handles A, pass 2 handles B, pass 3 returns null and
                // ends. Ports reading NotAvailable are never handled, so they also end the loop
                // once only they remain.
                do
                {
                    bool needleHasBeenRetracted;
                    portWithProcessedNeedle = TryRetractAnyGisNeedle(retractGisPorts, retractFailedGisPorts, out needleHasBeenRetracted);
                    if (needleHasBeenRetracted)
                    {
                        anyNeedleHasBeenRetracted = true;
                    }

                    if (portWithProcessedNeedle != null)
                    {
                        // Removes only the first entry that is the same reference, matching the
                        // single port just handled.
                        for (int i = 0; i < retractGisPorts.Count; i++)
                        {
                            if (retractGisPorts[i] == portWithProcessedNeedle)
                            {
                                retractGisPorts.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
                while (portWithProcessedNeedle != null);

                // The extra wait happens only if at least one handled needle left the Inserted
                // state.
                if (anyNeedleHasBeenRetracted)
                {
                    WaitAfterNeedleRetract();
                }
            }

            if (retractFailedGisPorts.Count != 0)
            {
                string exceptionMessage = "Could not retract GIS needles for GIS ports:";
                // Builds a message that lists the failed names in order, for example "Could not
                // retract GIS needles for GIS ports: 'A' 'B'".
                foreach (GisPort port in retractFailedGisPorts)
                {
                    exceptionMessage = $"{exceptionMessage} '{port.Name}'";
                }
                throw new SALGasInjectionException(exceptionMessage);
            }

            // Runs only when no retract failed. NotAvailable and Unknown needles only log a
            // warning; any other state besides Retracted throws on the first such port.
            foreach (IGisPort gisPort in gisPortCollection)
            {
                var needleState = gisPort.Needle.State;
                if (needleState == NeedleState.NotAvailable || needleState == NeedleState.Unknown)
                {
                    SalLogger.LogWarning($"GIS port '{gisPort.Name}' is not in a usable state. Current state= {needleState}");
                    continue;
                }
                if (needleState != NeedleState.Retracted)
                {
                    throw new SALGasInjectionException(
                        $"GIS port '{gisPort.Name}' is not retracted. Current state= {needleState}");
                }
            }
        }

        /// <summary>
        /// Returns the first port in the list whose needle state can be read and is not
        /// NotAvailable. An already Retracted needle is returned without action. Any other state
        /// gets Retract, and hasBeenRetracted is set if the state is then no longer Inserted. An
        /// exception from Retract or from reading State puts the port on the failed list, and the
        /// port is still returned so the caller removes it and never retries it.
        /// </summary>
        private IGisPort TryRetractAnyGisNeedle(List<IGisPort> retractGisPorts, List<IGisPort> retractFailedGisPorts, out bool hasBeenRetracted)
        {
            hasBeenRetracted = false;
            IGisPort processedGisPort = null;

            foreach (IGisPort gisPort in retractGisPorts)
            {
                IGisNeedle needle = gisPort.Needle;
                // let's try to retract needle
                try
                {
                    var needleState = needle.State;
                    if (needleState != NeedleState.NotAvailable)
                    {
                        if (needleState == NeedleState.Retracted)
                        {
                            processedGisPort = gisPort;
                        }
                        else
                        {
                            processedGisPort = gisPort;
                            try
                            {
                                needle.Retract();
                                hasBeenRetracted = needle.State != NeedleState.Inserted;
                            }
                            catch (Exception)
                            {
                                retractFailedGisPorts.Add(gisPort);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    processedGisPort = gisPort;
                    retractFailedGisPorts.Add(gisPort);
                }

                if (processedGisPort != null)
                {
                    break;
                }
            }
            return processedGisPort;
        }

        /// <summary>
        /// The delay is multiplied by 1000 and truncated to int; for example, 1.5 becomes 1500 and
        /// 0.0004 becomes 0, which skips the wait.
        /// </summary>
        private void WaitAfterNeedleInsert()
        {
            Sleeping.Sleep((int)(gisInsertDelayTime * 1000));
        }

        private void WaitAfterNeedleRetract()
        {
            Sleeping.Sleep((int)(gisRetractDelayTime * 1000));
        }
    }

    /// <summary>
    /// A plain holder whose values GisNeedleControl copies at construction, so later changes do not
    /// reach an existing control.
    /// </summary>
    class GisNeedleSettings
    {
        double needleInsertDelayTime;
        double needleRetractDelayTime;

        public double NeedleInsertDelayTime
        {
            get
            {
                return needleInsertDelayTime;
            }
            set
            {
                needleInsertDelayTime = value;
            }
        }

        public double NeedleRetractDelayTime
        {
            get
            {
                return needleRetractDelayTime;
            }
            set
            {
                needleRetractDelayTime = value;
            }

        }

    }
}
