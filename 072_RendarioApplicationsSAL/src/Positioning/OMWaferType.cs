using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  /// <summary>
  /// Represents the Wafer Type as set in WaferCAD.  It is recommended that
  /// Wafer Type be set prior to using the Specimen Stage (i.e. loading the specimen), otherwise
  /// it should be updated in order for Stage Movement Limits, etc to be effective.
  /// </summary>
  internal partial class OMWaferType : ObjectModelObject, IWaferType
  {
    #region Constants
    /// <summary>
    /// Object model path of the holder's specimen type parameter. It must match the instrument's
    /// object model exactly.
    /// </summary>
    const string WaferTypeOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SpecimenTypeID";
    #endregion
    
    #region IActualValue<WaferType> Members


    public Rendario.Applications.SAL.SiliconWaferType ActualValue
    {
      get
      {
        // The value is read fresh on every access and never cached.
        string curValue = GetOMObject<Rendario.XT.Common.gen.IParameterString>().Value;
        return TranslateToEnum(curValue);
      }
    }

    public event EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.SiliconWaferType>> ActualValueChanged;
    #endregion

    #region Private Functions

    /// <summary>
    /// Handler for value changes in the object model. Each raw string is translated the same way as
    /// ActualValue before the event is raised.
    /// </summary>
    private void events_OnValueChanged(string value)
    {
      EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.SiliconWaferType>> e = ActualValueChanged;
      if (e != null)
      {
        e(this, new Rendario.EventArgs<Rendario.Applications.SAL.SiliconWaferType>(TranslateToEnum(value)));
      }
    }
    
    private SiliconWaferType TranslateToEnum(string type)
    {      
      return new SiliconWaferType(type);
    }
    #endregion
  }
}
