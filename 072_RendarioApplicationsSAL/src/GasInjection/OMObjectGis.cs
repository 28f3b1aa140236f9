/*
 * Reads GIS port information from a GIS object-model node: the child objects that are ports, the
 * port count, and single ports by a zero-based index that is translated to the object model's
 * one-based index. COM failures become SALGasInjectionException, while other exceptions pass
 * through unwrapped.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;


namespace Rendario.Applications.SAL.GasInjection
{
    internal class OMObjectGis : ObjectModelObject
    {
        #region constructors

        public OMObjectGis(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        #endregion

        #region internal members

        /// <summary>
        /// Keeps only the children that implement IGISPort, in enumeration order; other children
        /// are skipped.
        /// </summary>
        public RendarioObjectmodelObject[] GetGisPortObjects()
        {
            var gisPortObjects = new List<RendarioObjectmodelObject>();

            foreach (RendarioObjectmodelObject portObject in ((RendarioObjectmodelObject)OMObject).Objects)
            {
                if (portObject is IGISPort)
                    gisPortObjects.Add(portObject);
            }

            return gisPortObjects.ToArray();
        }

        public int GetNumberOfGisPorts()
        {
            try
            {
                // Only a COMException is wrapped; any other failure reaches the caller as it is.
                var numberOfGISPorts = ((IGIS)OMObject).Count;
                LogObjectModelPropertyGet("Count", numberOfGISPorts.ToString());
                return numberOfGISPorts;
            }
            catch (COMException e)
            {
                throw new SALGasInjectionException("Cannot get the number of GIS ports", e);
            }
        }

        public IGISPort this[int index]
        {
            get
            {
                // Callers use zero-based indices, so index 0 asks the object model for item 1.
                var objectModelIndex = index + 1;
                try
                {
                    return ((IGIS)OMObject)[objectModelIndex];
                }
                catch (COMException e)
                {
                    // The message reports the one-based object-model index, not the index the
                    // caller passed.
                    throw new SALGasInjectionException(string.Format("Cannot get GIS port with index {0}", objectModelIndex), e);
                }
            }
        }
        #endregion
    }
}
