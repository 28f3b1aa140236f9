/*
 * Queries the instrument's MultiGIS root object for its units, gases, gas applications and ports.
 * The constructor binds to the fixed object name "Instrument.MultiGIS" and keeps the object cast
 * to RendarioObjectmodelObject. Each query walks that object's children and considers only those
 * implementing IMultiGisUnit, skipping the rest.
 */
namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Common.gen;
    using Rendario.XT.Instrument.gen;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class OMObjectMultiGis : ObjectModelObject
    {
        private readonly RendarioObjectmodelObject omObject;

        public OMObjectMultiGis(SessionInformation sessionInfo)
            : base(sessionInfo, "Instrument.MultiGIS")
        {
            omObject = (RendarioObjectmodelObject)OMObject;
        }

        public RendarioObjectmodelObject[] GetMultiGisGasObjects()
        {
            var multiGisGasObjects = new List<RendarioObjectmodelObject>();

            // Gases come out unit by unit in child order, and within a unit in GasNames order.
            foreach (var childObject in omObject.Objects)
            {
                if (childObject is IMultiGisUnit unit)
                {
                    var gases = unit.Gases;

                    foreach (var gasName in gases.GasNames)
                    {
                        var gasObj = gases.get_ItemByName(gasName);
                        // The cast goes through object to turn the gas interface into a
                        // RendarioObjectmodelObject.
                        multiGisGasObjects.Add((RendarioObjectmodelObject)(object)gasObj);
                    }
                }
            }
            return multiGisGasObjects.ToArray();
        }

        public string[] GetMultiGisPortGasApplications()
        {
            var gasApplications = new List<string>();

            foreach (var childObject in omObject.Objects)
            {
                if (childObject is IMultiGisUnit unit)
                {
                    var gases = unit.Gases;

                    // Applications are concatenated across units without deduplication, so an
                    // application listed by two units appears twice.
                    foreach (var gasApplication in gases.GasApplications)
                    {
                        gasApplications.Add(gasApplication);
                    }
                }
            }

            return gasApplications.ToArray();
        }

        public string GetMultiGisUnitNameForApplication(string app)
        {
            string unitName = null;

            foreach (var childObject in omObject.Objects)
            {
                if (childObject is IMultiGisUnit unit)
                {
                    var gases = unit.Gases;

                    // The first unit in child order that lists app wins, and null is returned when
                    // no unit lists it.
                    if (gases.GasApplications.Contains(app))
                    {
                        unitName = ((IRendarioObjectmodelObject)unit).Name;
                        break;
                    }
                }
            }
            return unitName;
        }

        public string GetPortNumberForApplication(string app)
        {
            // Performs the same first-match search as GetMultiGisUnitNameForApplication. The
            // result is the unit's Port as a string, or null through ?. when no unit matches.
            var unit = omObject.Objects.OfType<IMultiGisUnit>()
                .Select(childObject => childObject)
                .FirstOrDefault(x => x.Gases.GasApplications.Cast<string>().Contains(app));

            return unit?.Port.ToString();
        }
    }
}
