/*
 * Emulates a STEM detector with no hardware behind it. Gain and offset are kept in fields, and
 * each new value is checked against a range that the derived class supplies. Insertion is only a
 * state value that changes at once: Insert and BeginInsert set Inserted, so WaitInsert has nothing
 * to wait for, and Retract sets Retracted. Creating a context and waiting for settling throw
 * NotSupportedException, while Enable and Disable do nothing.
 */
using System;

using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    public abstract class OfflineStemDetectorBase : IStemDetector
    {
        private double _gain;
        private double _offset;
        /// <summary>
        /// The derived class supplies this range. It is fetched again on every Gain assignment and
        /// by the obsolete out-parameter overload, so a range that changes at runtime takes effect
        /// on the next set.
        /// </summary>
        public abstract RangeData<double> GetGainRange();
        public abstract RangeData<double> GetOffsetRange();

        public Detector Id { get; protected set; }

        public string Name { get; protected set; }

        public string CommercialName { get; protected set; }

        public DetectorType Type => DetectorType.Stem;

        public double Gain
        {
            get => _gain;
            set
            {
                // If the range does not contain the value, the assignment throws and the previous
                // gain stays. For example, with a range of 0 to 1, setting 1.5 throws
                // ArgumentException and _gain is unchanged.
                var range = GetGainRange();
                if (!range.ContainsValue(value))
                {
                    throw new ArgumentException("Value out of range");
                }

                _gain = value;
            }
        }

        public double Offset
        {
            get => _offset;

            set
            {
                // The offset is checked the same way as the gain, against a range fetched fresh on
                // each set.
                if (!GetOffsetRange().ContainsValue(value))
                {
                    throw new ArgumentException("Value out of range");
                }

                _offset = value;
            }
        }

        public bool IsRetractable => true; // All STEM detectors that are not fixed seem to be retractable

        /// <summary>
        /// The range is fixed at 0 to 0.2, and a new instance is built on every read.
        /// </summary>
        public RangeData<double> CollectionAngleRange => new RangeData<double>(0, 0.2);

        [Obsolete("Use overload function with RangeData return type instead of min and max")]
        public void GetGainRange(out double min, out double max)
        {
            // This overload unpacks the same range that the abstract method returns, so both forms
            // always agree.
            var range = GetGainRange();

            min = range.Minimum;
            max = range.Maximum;
        }

        [Obsolete("Use overload function with RangeData return type instead of min and max")]
        public void GetOffsetRange(out double min, out double max)
        {
            var range = GetOffsetRange();

            min = range.Minimum;
            max = range.Maximum;
        }

        public void Insert() => InsertionState = DetectorInsertionState.Inserted;

        public void BeginInsert()
        {
            // Insertion finishes synchronously here, so the state is already Inserted when this
            // returns.
            Insert();
        }

        public void WaitInsert()
        {
        }

        public void WaitForSettling()
        {
            throw new NotSupportedException();
        }

        public void Retract()
        {
            InsertionState = DetectorInsertionState.Retracted;
        }

        IScanningDetectorContext IScanningDetector.CreateContext()
        {
            throw new NotSupportedException();
        }

        IStemDetectorContext IStemDetector.CreateContext()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Subclasses may override this to report another mode.
        /// </summary>
        public virtual OffsetMode OffsetMode => OffsetMode.FixedRange;

        public void Disable()
        {
        }

        public void Enable()
        {
        }

        /// <inheritdoc />
        public DetectorInsertionState InsertionState { get; private set; } = DetectorInsertionState.Retracted;
    }
}
