/*
 * Builds simulated apertures and aperture mechanisms. Each aperture gets a name made from its type
 * and diameter and a zero reference position and offset, and each mechanism wraps the aperture
 * list it is given.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal static class ApertureFactory
    {
        public static IAperture CreateAperture(double diameter, ApertureType type)
        {
            // For type Classic and diameter 50 the name becomes "ApertureClassic50".
            return new Aperture(string.Format("Aperture{0}{1}", type, diameter), type, diameter, new Vector(0.0, 0.0), new Vector(0.0, 0.0));
        }

        public static IEnumerable<IAperture> CreateApertures(IEnumerable<double> apertureDiameters,
            ApertureType type = ApertureType.Classic)
        {
            // ToList runs the projection once, so the caller gets a fixed list in input order
            // rather than a query that would create new apertures on each enumeration.
            return apertureDiameters
                .Select(apertureDiameter => CreateAperture(apertureDiameter, type))
                .ToList();
        }

        public static IApertureMechanism CreateApertureMechanism(ApertureMechanismId apertureMechanismId,
            IEnumerable<IAperture> apertures,
            ApertureMechanismType apertureMechanismType = ApertureMechanismType.Motorized
           )
        {
            return new ApertureMechanism(apertureMechanismId, apertures, apertureMechanismType);
        }
    }
}
