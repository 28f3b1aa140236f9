/*
 * Reports a load lock lid state with fixed defaults: the constructor ignores its arguments,
 * IsAvailable is false, LidState starts as "Unknown" and AvailableHolders as an empty array.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class SdbLoadLockLidState : ISdbLoadLockLidState
    {
        /// <summary>
        /// LidState is a plain auto-property, so assigning it does not raise LidStateChanged.
        /// </summary>
        public string LidState { get; set; } = "Unknown";
        public string[] AvailableHolders { get; private set; } = new string[0];
        public SdbLoadLockLidState(ISessionInformation sessionInfo, string objectName)
        {
        }
        public event EventHandler<global::Rendario.EventArgs<string>> LidStateChanged;
        public bool IsAvailable { get; private set; } = false;
    }
}
