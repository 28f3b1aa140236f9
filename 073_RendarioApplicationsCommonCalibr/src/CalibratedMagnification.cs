/*
 * Represents one magnification step: its nominal and calibrated values, its index among the
 * nominal magnifications, and an optional optical mode, sub-mode, certification flag and
 * calibration time. Everything except the Next and Previous links is fixed at construction. Code
 * inside the assembly sets those links to chain steps into a doubly linked list, and they stay
 * null until then.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.CalibrationsAccess
{
	public class CalibratedMagnification
    {
        private readonly double _nominalValue;
        private readonly double _calibratedValue;
        private readonly int _index;
        /// <summary>
        /// These nullable fields stay null when the three-argument constructor is used.
        /// </summary>
        private readonly OpticalMode? _opticalMode;
        private readonly OpticalSubMode? _opticalSubMode;
        private readonly bool? _certified;
        private readonly DateTime? _calibrationTime;

        /// <summary>
        /// Neighbouring steps in the chain; they can be changed only through the internal Next and
        /// Previous properties.
        /// </summary>
        private CalibratedMagnification _next;
        private CalibratedMagnification _previous;

        /// <summary>
        /// Constructs an empty calibrated magnifiation
        /// </summary>
        public CalibratedMagnification(double nominalValue, double calibratedValue, int index)
        {
            _nominalValue = nominalValue;
            _calibratedValue = calibratedValue;
            _index = index;
            _opticalMode = null;
            _opticalSubMode = null;
            _certified = null;
            _calibrationTime = null;

            _previous = null;
            _next = null;
        }

        /// <summary>
        /// Neither constructor links the object; here _next and _previous keep their default value
        /// of null.
        /// </summary>
        public CalibratedMagnification(double nominalValue, double calibratedValue, int index, OpticalMode? opticalMode, OpticalSubMode? opticalSubMode, bool? certified, DateTime? calibrationTime)
        {
            _nominalValue = nominalValue;
            _calibratedValue = calibratedValue;
            _index = index;
            _opticalMode = opticalMode;
            _opticalSubMode = opticalSubMode;
            _certified = certified;
            _calibrationTime = calibrationTime;
        }

        /// <summary>
        /// Magnification
        /// </summary>
        public double NominalValue
        {
            get { return _nominalValue; }
        }

        /// <summary>
        /// Magnification index inside the nominal magnifications
        /// </summary>
        public int Index
        {
            get { return _index; }
        }

        /// <summary>
        /// Calibrated value
        /// </summary>
        public double CalibratedValue
        {
            get { return _calibratedValue; }
        }

        public OpticalMode? OpticalMode
        {
            get { return _opticalMode; }
        }

        public OpticalSubMode? OpticalSubMode
        {
            get { return _opticalSubMode; }
        }

        public bool? Certified
        {
            get { return _certified; }
        }

        public DateTime? CalibrationTime
        {
            get { return _calibrationTime; }
        }

        /// <summary>
        /// Next nominal magnification
        /// </summary>
        internal CalibratedMagnification Next
        {
            get { return _next; }
            set { _next = value; }
        }

        /// <summary>
        /// Previous magnification
        /// </summary>
        internal CalibratedMagnification Previous
        {
            get { return _previous; }
            set { _previous = value; }
        }
    }
}
