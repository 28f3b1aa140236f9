using System;
using System.Collections.Generic;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// Extensions for the exposure area from the <see cref="IBatchPositionParameters"/>
    ///Also generates names for exposure areas for the export, without changing user defined properties.
    /// </summary>
    public static class BatchPositionParametersExtensions
    {
        /// <summary>
        /// Gets collection of exposure areas from the <see cref="IBatchPositionParameters"/>. Includes Primary position exposure area.
        /// </summary>
        /// <param name="bpp">The <see cref="IBatchPositionParameters"/>.</param>
        /// <exception cref="ArgumentNullException">bpp</exception>
        public static IEnumerable<IExposureTemplateAreaParameters> GetExposureTemplateAreas(this IBatchPositionParameters bpp)
        {
            // The iterator is lazy, so this check runs only when enumeration starts, not when the
            // method is called.
            if (bpp == null) throw new ArgumentNullException("bpp");

            // The primary area always comes first and takes index 1. This gives it the plain
            // position name, with no suffix.
            yield return new ExposureTemplateAreaParameters
            {
                PositionX = bpp.ExposureTemplateAreaParameters.PositionX,
                PositionY = bpp.ExposureTemplateAreaParameters.PositionY,
                Name = BatchPositionParametersHelper.GetExposureAreaName(bpp.Name, 1),
                Comment = bpp.Comment,
                Defocus = bpp.Defocus
            };

            // A null list of additional areas gives only the primary area, with no exception.
            if (bpp.AdditionalExposureTemplateAreas == null)
                yield break;

            // The counter starts at 1 because the primary area has taken 1. The pre-increment
            // gives the first additional area index 2. For example, with position "P" and two
            // extra areas the names are "P", "P_2" and "P_3".
            var exposureAreaIndex = 1;
            foreach (var etap in bpp.AdditionalExposureTemplateAreas)
            {
                // The area is copied so that the export name does not overwrite the user-defined
                // name stored on the position.
                var clone = new ExposureTemplateAreaParameters(etap);

                clone.Name = BatchPositionParametersHelper.GetExposureAreaName(bpp.Name, ++exposureAreaIndex);

                yield return clone;
            }
        }
    }
}
