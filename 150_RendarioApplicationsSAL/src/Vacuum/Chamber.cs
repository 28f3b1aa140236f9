/*
 * Builds the chamber's vacuum wrappers from fixed object model paths: state, pump, vent, mode, two
 * gas types, plasma cleaning and an optional plasma cleaner. The plasma cleaner also receives the
 * chamber state object. If any step of its setup fails, the PlasmaCleaner property returns null
 * instead of the constructor failing. A small helper rejects actions that are not idle, and a
 * serializable exception type is declared for vacuum modes.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System;

namespace Rendario.Applications.SAL.Vacuum
{
  public class Chamber : IChamber
  {

    private const string chamberVacuumStateObjectModelName = "Instrument.Vacuum.Compartments.Chamber";
    private const string chamberVacuumModeObjectModelName = "Instrument.Vacuum.Compartments.Chamber.Mode";
    private const string omVacuumCompartmentsChamberPump = "Instrument.Vacuum.Compartments.Chamber.Pump";
    private const string omVacuumCompartmentsChamberVent = "Instrument.Vacuum.Compartments.Chamber.Vent";
    private const string lowVacuumGasTypeObjectModelName = "Instrument.Vacuum.Compartments.Chamber.ChargeNeutralizationGasType";
    private const string esemGasTypeObjectModelName = "Instrument.Vacuum.Compartments.Chamber.EnvironmentalGasType";
    private const string plasmaCleaningModelName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning";

    private readonly OMObjectChamberVacuumState chamberVacuumState;
    private readonly IPump pumpAction;
    private readonly IVent ventAction;
    private readonly OMObjectChamberVacuumMode chamberVacuumMode;
    private readonly IVacuumGasType lowVacuumGasType;
    private readonly IVacuumGasType esemGasType;
    private readonly PlasmaCleaner plasmaCleanerObj;
    private readonly IPlasmaCleaner plasmaCleaner;
    private readonly IPlasmaCleaning plasmaCleaning;

    #region constructor

    /// <summary>
    /// Each wrapper is bound to its path once here; the properties only hand out these instances.
    /// </summary>
    public Chamber(SALConfiguration configuration, SessionInformation sessionInfo)
    {
      chamberVacuumState = new OMObjectChamberVacuumState(sessionInfo, chamberVacuumStateObjectModelName);
      pumpAction = new Pump(sessionInfo, omVacuumCompartmentsChamberPump);
      ventAction = new Vent(sessionInfo, omVacuumCompartmentsChamberVent);
      chamberVacuumMode = new OMObjectChamberVacuumMode(sessionInfo, chamberVacuumModeObjectModelName);
      lowVacuumGasType = new OMObjectGasType(sessionInfo, lowVacuumGasTypeObjectModelName);
      esemGasType = new OMObjectGasType(sessionInfo, esemGasTypeObjectModelName);
      plasmaCleaning = new PlasmaCleaning(sessionInfo, plasmaCleaningModelName);
      
      // Any exception from constructing, wrapping or linking the plasma cleaner is swallowed and
      // leaves PlasmaCleaner null, so callers must null-check it.
      try
      {
        plasmaCleanerObj = new PlasmaCleaner(configuration, sessionInfo);
        // Callers receive the object returned by SalLogger.Wrap, while the raw instance is kept so
        // the state object can be assigned to it below.
        plasmaCleaner = SalLogger.Wrap<IPlasmaCleaner>(plasmaCleanerObj);
        plasmaCleanerObj.VacuumStateObjectModelObject = chamberVacuumState;
      }
      catch
      {
        plasmaCleaner = null;
      }
    }
    #endregion

    #region public methods

    #region properties

    public IPlasmaCleaner PlasmaCleaner
    {
      get { return plasmaCleaner; }
    }

    public IPlasmaCleaning PlasmaCleaning
    {
      get { return plasmaCleaning; }
    }

    public IPump Pump
    {
      get { return pumpAction; }
    }

    public IVent Vent
    {
      get { return ventAction; }
    }

    public VacuumState ChamberState
    {
      // Throws SALVacuumException if the state object is null; otherwise it queries the current
      // chamber state on each read.
      get { return chamberVacuumState != null ? chamberVacuumState.GetChamberState() : throw new SALVacuumException("Chamber Vacuum State object fail to create."); }
    }
  
    public IVacuumMode VacuumMode
    {
      get { return chamberVacuumMode; }
    }

    public IVacuumGasType LowVacuumGasType
    {
      get { return lowVacuumGasType; }
    }

    public IVacuumGasType EsemGasType
    {
      get { return esemGasType; }
    }
    #endregion
    #endregion
  }

  class CheckChamberState
  {
    /// <summary>
    /// Throws unless the action is idle. For example, msg "vented" with a busy action yields
    /// "Chamber can't be vented at this time. State:" followed by the state name.
    /// </summary>
    public static void CheckState(IAction ac, string msg)
    {
			if (ac.State != enActionState.aIdle)
				throw new SALVacuumException("Chamber can't be " + msg + " at this time. State:" + ac.State.ToString());
    }
  }

  [System.Serializable]
  class SALVacuumModeNotImplementedException : SALVacuumException
  {
    public SALVacuumModeNotImplementedException() { }

    public SALVacuumModeNotImplementedException(string description) : base(description) { }

    public SALVacuumModeNotImplementedException(string description, System.Exception innerException)
        : base(description, innerException) { }

    /// <summary>
    /// Serialization constructor, needed so the serializable exception can be rebuilt from
    /// serialized data.
    /// </summary>
    public SALVacuumModeNotImplementedException(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
        : base(info, context) { }
  }
}
