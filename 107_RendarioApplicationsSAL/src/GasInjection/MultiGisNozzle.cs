/*
 * Extends the GIS needle with named positions and three sets of coordinates for a MultiGIS nozzle.
 * Insert, retract and the StateChanged event come unchanged from GisNeedle; this class adds
 * bookkeeping only: a current position name chosen from a fixed list, and raw, electron-beam and
 * ion-beam coordinate objects that callers can read or replace. InsertToPosition only records the
 * name; it neither inserts the needle nor changes its state, and SaveNeedlePosition and
 * MoveToNozzlePosition have empty bodies.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using System.Linq;
using Rendario;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// MultiGIS needle
    /// </summary>
    internal class MultiGisNozzle : GisNeedle, IMultiGisNeedlePositioning
    {
        string currentPosition = string.Empty;

        private MultiGisNeedleCoordinates positionCoordinatesRaw;
        private MultiGisNeedleCoordinates positionCoordinatesEBeam;
        private MultiGisNeedleCoordinates positionCoordinatesIBeam;

        /// <summary>
        /// The list holds two names, and PositionNames returns this same instance, so a caller that
        /// adds a name to it also widens what InsertToPosition accepts.
        /// </summary>
        private readonly List<string> positionNames = new List<string> { "Electron Default", "Ion Default" };

        /// <summary>
        /// Initializes a new instance of MultiGIS needle class
        /// </summary>
        /// <param name="needleControl">GIS needle control object</param>
        /// <param name="sessionInfo">Session information</param>
        /// <param name="objectModelName">Object model name</param>
        public MultiGisNozzle(GisNeedleControl needleControl, SessionInformation sessionInfo, string objectModelName)
            : base(needleControl, sessionInfo, objectModelName)
        {
            // Starting at the first entry means PositionName reads "Electron Default" until
            // InsertToPosition changes it.
            currentPosition = positionNames[0];
            positionCoordinatesRaw = new MultiGisNeedleCoordinates();
            positionCoordinatesEBeam = new MultiGisNeedleCoordinates();
            positionCoordinatesIBeam = new MultiGisNeedleCoordinates();
        }

        #region IIsAvailable Members
        /// <summary>
        /// Gets the availability of the feature.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                // Available all the time.
                return true;
            }
        }
        #endregion

        #region IMultiGisNeedlePositioning Members
        public string PositionName
        {
            get { return this.currentPosition; }
        }
        public List<string> PositionNames
        {
            get { return this.positionNames; }
        }

        public void InsertToPosition(string positionName)
        {
            // List.Contains matches exactly and with case: "Ion Default" is accepted, "ion
            // default" throws, and a null name also throws because the list holds no null.
            if (this.PositionNames.Contains(positionName))
            {
                this.currentPosition = positionName;
            }
            else
            {
                throw new SALGasInjectionException("Cannot insert MultiGIS Nozzle to position '" + positionName + "', because the name is not valid.");
            }
        }

        public MultiGisNeedleCoordinates NeedlePositionCoordinatesRaw
        {
            get
            {
                return positionCoordinatesRaw;
            }
            set
            {
                // The setters take any value, including null; nothing here replaces a null with a
                // new coordinates object.
                positionCoordinatesRaw = value;
            }
        }

        public MultiGisNeedleCoordinates NeedlePositionCoordinatesEBeam
        {
            get
            {
                return positionCoordinatesEBeam;
            }
            set
            {
                positionCoordinatesEBeam = value;
            }
        }

        public MultiGisNeedleCoordinates NeedlePositionCoordinatesIBeam
        {
            get
            {
                return positionCoordinatesIBeam;
            }
            set
            {
                positionCoordinatesIBeam = value;
            }
        }

        public void SaveNeedlePosition(string positionName)
        {
        }


        public void MoveToNozzlePosition(string positionName)
        {
        }
        #endregion
    }
}
