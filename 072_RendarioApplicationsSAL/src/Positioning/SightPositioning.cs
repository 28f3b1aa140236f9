/*
 * Handles sight positions by going through the object model's beam-travel object. The current
 * position is read from the sight beam and mapped, through the detector attached to that beam, to
 * a sight position. A move compares the current and requested beam, moves only if they differ, and
 * blocks until the beam travel is stationary. Beam-type change notifications are turned into
 * CurrentSightPositionChanged events by the same detector lookup.
 */
using System;
using Rendario.Applications.SAL.Beam;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
  internal partial class SightPositioning : ObjectModelObject, ISightPositioning
  {
    #region Constants
    protected const string FullBeamTravelObjectModelName = "Instrument.Positioning.BeamTravel";
    #endregion

    #region Properties

    /// <summary>
    /// Casts the base OMObject on every read; if the object is not an IBeamTravel, the cast throws
    /// InvalidCastException.
    /// </summary>
    protected Rendario.XT.Instrument.gen.IBeamTravel Beamtravel
    {
      get
      {
        return (Rendario.XT.Instrument.gen.IBeamTravel)OMObject;
      }
    }
    #endregion

    #region Implementation of ISightPositioning

    public event EventHandler<SightPositionChangedEventArgs> CurrentSightPositionChanged;
    #endregion

    #region Protected Functions
    #endregion

    #region Private Functions

    /// <summary>
    /// Converting the beam type queries the microscope's detector manager, so the reported position
    /// depends on the detector attached at that moment.
    /// </summary>
    private void bt_OnBeamTravelSightBeamChanged(enDBBeamType beamType)
    {
      OnCurrentSightPositionChanged(new SightPositionChangedEventArgs
        { CurrentSightPosition = SightPositonEnumExtensions.ToSightPosition(beamType) });
    }
    #endregion
    
    
    /// <summary>
    /// Maps the sight beam through ToSightPosition, so the result reflects the attached detector
    /// and not the beam alone.
    /// </summary>
    public SightPosition GetCurrentSightPosition()
    {
      return Beamtravel.SightBeam.ToSightPosition();
    }

    public void MoveStageToSightPosition(SightPosition sightPosition)
    {
      // SightBeam is read once here, and both the comparison and the error message use this
      // snapshot.
      enDBBeamType currentSightPosition = Beamtravel.SightBeam;
      // EtdSightPosition and TldSightPosition both map to enDBBeamTypeSecond, so asking for either
      // while the sight beam is already Second performs no move.
      if (currentSightPosition != sightPosition.ToEnDBBeamType())
      {
        try
        {
          Beamtravel.Move(Beamtravel.SightBeam, sightPosition.ToEnDBBeamType());
          // Waits for the Stationary state for at most five minutes, which is 300000 ms after
          // conversion.
          Beamtravel.WaitForState(enBeamTravelState.Stationary, (int)TimeSpan.FromMinutes(5).TotalMilliseconds);
        }
        catch (Exception ex)
        {
          // Rethrows any exception from the move or the wait as SALPositioningException, keeping
          // the original as the inner exception; the message includes each value's type and name.
          throw new SALPositioningException(
            $"Error occured while attempting to move from sight position {currentSightPosition.GetType()}:{currentSightPosition} to sight position {sightPosition.GetType()}:{sightPosition}",
            ex);
        }
      }
    }


    #region Implementation of ISightPositioning

    protected void OnCurrentSightPositionChanged(SightPositionChangedEventArgs e)
    {
      var myEvent = CurrentSightPositionChanged;
      // The null-conditional Invoke means that raising the event with no subscribers does nothing.
      myEvent?.Invoke(this, e);
    }
    #endregion
  }



  public static class SightPositonEnumExtensions
  {
    /// <summary>
    /// Asks the live microscope which detector is attached to the SAL beam type matching beamType,
    /// then maps that detector, not the beam, to a sight position.
    /// </summary>
    public static SightPosition ToSightPosition(this enDBBeamType beamType)
    {
      var mic = Microscope.GetMicroscopeInterface();
      DetectorType detectorType = mic.Imaging.DetectorManager.GetAttachedDetector(BeamTypeHelper.GetSALBeamType(beamType)).DetType;

      // ETD_I and ETD_N both give the ETD position, TLD gives the TLD position, and any other
      // detector type gives None.
      if (detectorType == DetectorType.ETD_I || detectorType == DetectorType.ETD_N)
      {
        return SightPosition.EtdSightPosition;
      }
      else if (detectorType == DetectorType.TLD)
      {
        return SightPosition.TldSightPosition;
      }
      else 
      {
        return SightPosition.None;
      }
    }

    public static enDBBeamType ToEnDBBeamType(this SightPosition sightPosition)
    {
      switch (sightPosition)
      {
        case SightPosition.EtdSightPosition:
        case SightPosition.TldSightPosition:
          return enDBBeamType.enDBBeamTypeSecond;
        // None, and any value not listed above, falls back to the electron beam.
        default: //None
          return enDBBeamType.enDBBeamTypeElectron;
      }
    }
  }
}
