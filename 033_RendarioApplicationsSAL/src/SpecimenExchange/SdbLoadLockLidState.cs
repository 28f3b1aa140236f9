/*
 * Holds a lid-state string that starts as "Unknown", an empty AvailableHolders array and an
 * IsAvailable flag. The constructor does nothing with its arguments, and nothing here raises
 * LidStateChanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class SdbLoadLockLidState : ISdbLoadLockLidState
    {
        public string LidState { get; set; } = "Unknown";

        public SdbLoadLockLidState(ISessionInformation sessionInfo, string objectName)
        {
            
        }
        public bool IsAvailable { get;private set; }
        public string[] AvailableHolders { get; private set; } = new string[] { };
        public event EventHandler<EventArgs<string>> LidStateChanged;
    }
}
