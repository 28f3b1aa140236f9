/*
 * Holds load-lock lid state defaults. IsAvailable stays false because its private setter is not
 * used in the class. LidState starts as "Unknown" and any caller may set it, but setting it does
 * not raise LidStateChanged, which the class never raises. AvailableHolders is an empty array, not
 * null.
 */
#region

using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Gui.gen;
using Rendario.XT.Instrument.gen;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
  public class SdbLoadLockLidState : ISdbLoadLockLidState
  {
    #region Construction / Destruction

    public SdbLoadLockLidState(ISessionInformation sessionInfo, string objectName)
    {
    }

    #endregion

    #region ISdbLoadLockLidState Members

    public bool IsAvailable { get; private set; }

    public string LidState { get; set; } = "Unknown";

    public string[] AvailableHolders { get; private set; } = new string[] {};

    public event EventHandler<EventArgs<string>> LidStateChanged;
    

    #endregion
  }
}
