/*
 * Represents one aperture of a simulated mechanism. Name, type, diameter and reference position
 * are fixed at construction, while Offset stays changeable but is checked against a range on every
 * assignment.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class Aperture : IAperture
    {
        private Vector _offset;
        /// <summary>
        /// Both X and Y of an offset must lie within 0 to 7.95e-3, as judged by
        /// RangeData.ContainsValue.
        /// </summary>
        private readonly RangeData<double> _offsetRange = new RangeData<double>(0.0, 7.95e-3);

        public Aperture(string name, ApertureType apertureType, double diameter, Vector referencePosition, Vector offset)
        {
            Name = name;
            Type = apertureType;
            Diameter = diameter;
            ReferencePosition = referencePosition;
            // Assigned through the Offset setter, so an out-of-range offset already fails
            // construction with ApertureMechanismException.
            Offset = offset;
        }

        public object IOMSource
        {
            get { throw new System.NotImplementedException(); }
        }

        #region Public Properties

        public string Name { get; }

        public ApertureType Type { get; }

        public double Diameter { get; }

        public Vector ReferencePosition { get; }

        public Vector Offset
        {
            get { return _offset; }
            set
            {
                if (!_offsetRange.ContainsValue(value.X) || !_offsetRange.ContainsValue(value.Y))
                    throw new ApertureMechanismException("Offset out of range.");

                _offset = value;
            }
        }

        #endregion
    }
}
