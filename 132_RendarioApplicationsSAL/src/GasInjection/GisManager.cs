/*
 * Builds the gas injection view for one object model name. It looks up the GIS object, creates one
 * needle controller from the configured insert and retract delays, then creates a port wrapper for
 * each port child, each holding that controller. Port lookups by gas type or by name scan the
 * resulting list and wrap any failure as "GIS port not found". Retracting all needles is handed to
 * the controller. When no GIS object can be created, the manager keeps an empty port list and
 * leaves the controller and purge objects unset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
  internal class GisManager : IGis
  {
    /// <summary>
    /// Stays null when creating the GIS object fails; the constructor then returns early and sets
    /// only the port list.
    /// </summary>
    private OMObjectGis objectModelGis;
    private List<IGisPort> gisPortCollection;
    private GisNeedleControl gisNeedleControl;
    private IGisPurgeAll purgeAllAction;
    private IPurgeWaitInterval purgeWaitInterval;

    public GisManager(SessionInformation sessionInfo, ISALConfiguration configuration, string objectModelName)
    {
      try
      {
        objectModelGis = new OMObjectGis(sessionInfo, objectModelName);
      }
      catch (Exception)
      {
        SalLogger.Log("No GIS module detected in the Object Model");
      }

      // Created before the early return, so Ports yields an empty collection rather than failing
      // when no GIS exists.
      gisPortCollection = new List<IGisPort>();
      if (objectModelGis == null)
      {
        return;
      }

      var needleSettings = new GisNeedleSettings();
      needleSettings.NeedleInsertDelayTime = configuration.GasInjectionSettings.GisSettings.NeedleInsertDelayTime;
      needleSettings.NeedleRetractDelayTime = configuration.GasInjectionSettings.GisSettings.NeedleRetractDelayTime;
      // The controller gets this same list while it is still empty; ports added later by
      // BuildGisCollection are visible to it because the reference is shared. The controller must
      // exist before BuildGisCollection runs, since each port is built with it.
      gisNeedleControl = new GisNeedleControl(gisPortCollection, needleSettings);
      purgeAllAction = SalLogger.Create<GisPurgeAll, IGisPurgeAll>(sessionInfo, objectModelName + ".AllGisPurge");
      purgeWaitInterval = SalLogger.Create<PurgeWaitInterval, IPurgeWaitInterval>(sessionInfo, objectModelName + ".GisPurgeInterval");
      BuildGisCollection(sessionInfo, configuration.GasInjectionSettings.GisSettings, objectModelName);
    }

    /// <summary>
    /// A new read-only wrapper over the live list on each access, so callers see later changes but
    /// cannot add or remove ports.
    /// </summary>
    public IList<IGisPort> Ports => new ReadOnlyCollection<IGisPort>(gisPortCollection);

    public IGisPort GetPortByGasType(string gasType)
    {
      try
      {
        IGisPort gisPort = null;
        foreach (var gisPortCandidate in gisPortCollection)
        {
          // Case-insensitive comparison; if several ports share a gas type, the first one in list
          // order wins.
          if (String.Compare(gisPortCandidate.GasType, gasType, true) == 0)
          {
            gisPort = gisPortCandidate;
            break;
          }
        }

        if (null == gisPort)
        {
          // Thrown inside the try, so callers receive it as the inner exception of "GIS port not
          // found", just like errors from reading GasType.
          throw new SALGasInjectionException(String.Format("No GIS found with gas type '{0}'", gasType));
        }

        return gisPort;
      }
      catch (Exception exception)
      {
        var exc = new SALGasInjectionException("GIS port not found", exception);
        SalLogger.LogException(exc);
        throw exc;
      }
    }

    public IGisPort GetPortByName(string portName)
    {
      try
      {
        IGisPort gisPort = null;
        foreach (var gisPortCandidate in gisPortCollection)
        {
          if (String.Compare(gisPortCandidate.Name, portName, true) == 0)
          {
            gisPort = gisPortCandidate;
            break;
          }
        }

        if (null == gisPort)
        {
          throw new SALGasInjectionException(String.Format("No GIS found with port name '{0}'", portName));
        }

        return gisPort;
      }
      catch (Exception exception)
      {
        var exc = new SALGasInjectionException("GIS port not found", exception);
        SalLogger.LogException(exc);
        throw exc;
      }
    }

    public void RetractAllNeedles()
    {
      try
      {
        gisNeedleControl.RetractAllGisNeedles();
      }
      catch (Exception exception)
      {
        var exc = new SALGasInjectionException("Cannot retract all GIS needles", exception);
        SalLogger.LogException(exc);
        throw exc;

      }
    }

    public bool IsMultiGisAvailable => false;

    public bool IsMultiUnitMultiGisAvailable => false;
    public GasInjectionSettings GasInjectionSettings => new GasInjectionSettings();

    private void BuildGisCollection(SessionInformation sessionInfo, GisSettings gisSettings, string gisObjectModelName)
    {
      var gisPorts = objectModelGis.GetGisPortObjects();
      foreach (var gisPort in gisPorts)
      {
        // Port object model names join the GIS name and the port name with a dot, e.g. "Gis" and
        // "Port1" give "Gis.Port1".
        var gisPortName = String.Format("{0}.{1}", gisObjectModelName, gisPort.Name);
        var gisPortObject =
              SalLogger.Create<GisPort, IGisPort>(gisNeedleControl, sessionInfo, gisSettings, gisPortName);
        gisPortCollection.Add(gisPortObject);
      }
    }

    public IGisPurgeAll PurgeAll => purgeAllAction;

    public IPurgeWaitInterval PurgeWaitInterval => purgeWaitInterval;
  }
  
}
