/*
 * Gives object model access to the GIS object itself. It lists the port children, reports the port
 * count and fetches a port by zero-based index. COM errors from the count and the indexer become
 * SALGasInjectionException.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
  internal class OMObjectGis : ObjectModelObject
  {
    public OMObjectGis(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
    {
    }

    public global::Common.RendarioObjectmodelObject[] GetGisPortObjects()
    {
      var gisPorts = new List<global::Common.RendarioObjectmodelObject>();
      foreach (global::Common.RendarioObjectmodelObject _object in ((global::Common.RendarioObjectmodelObject)OMObject).Objects)
      {
        // Only children that implement the port interface are kept, in enumeration order; other
        // child objects are skipped.
        if (_object is xTInstrument.IGISPort)
        {
          gisPorts.Add(_object);
        }
      }
      return gisPorts.ToArray();
    }

    public int GetNumberOfGisPorts()
    {
      try
      {
        int numGisPorts = ((xTInstrument.IGIS)OMObject).Count;
        LogObjectModelPropertyGet("Count", numGisPorts.ToString());
        return numGisPorts;
      }
      catch (COMException exception)
      {
        throw (new SALGasInjectionException("Cannot get the number of GIS ports", exception));
      }
    }

    public xTInstrument.IGISPort this[int index] 
    {
      get
      {
        // The object model collection is one-based, so index 0 fetches item 1; the error message
        // reports the one-based index.
        int objIndex = index + 1;
        try
        {
          return ((xTInstrument.IGIS)OMObject)[objIndex];
        }
        catch (COMException exception)
        {
          throw (new SALGasInjectionException(string.Format("Cannot get GIS port with index {0}", objIndex), exception));
        }
      }
    }
  }
}
